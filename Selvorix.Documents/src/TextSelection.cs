namespace Selvorix.Documents
{
    using System.ComponentModel;
    using System.Windows.Media;

    /// <summary>
    /// The text selected in an <see cref="ITextContainer"/>, with the brushes it is drawn with.
    /// </summary>
    public class TextSelection : TextRange, INotifyPropertyChanged
    {
        private ITextContainer textContainer;
        private bool isEnabled;
        private Brush background;
        private Brush foreground;

        /// <summary>
        /// Initializes a new, empty and enabled instance of the <see cref="TextSelection"/> class,
        /// drawn as white text on the highlight blue.
        /// </summary>
        public TextSelection()
            : base(null, null)
        {
            this.isEnabled = true;
            this.background = new SolidColorBrush(Color.FromArgb(0xFF, 0x33, 0x99, 0xFF));
            this.foreground = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Occurs when a property value changes. <see cref="Select"/> and <see cref="Unselect"/>
        /// raise it for "Start" and "End".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the container whose text is selected.
        /// </summary>
        public ITextContainer TextContainer
        {
            get { return this.textContainer; }
            set
            {
                if (this.textContainer != value)
                {
                    this.textContainer = value;
                    OnPropertyChanged("TextContainer");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether text can be selected.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the brush the selected area is filled with.
        /// </summary>
        public Brush Background
        {
            get { return this.background; }
            set
            {
                if (this.background != value)
                {
                    this.background = value;
                    OnPropertyChanged("Background");
                }
            }
        }

        /// <summary>
        /// Gets or sets the brush the selected text is drawn with.
        /// </summary>
        public Brush Foreground
        {
            get { return this.foreground; }
            set
            {
                if (this.foreground != value)
                {
                    this.foreground = value;
                    OnPropertyChanged("Foreground");
                }
            }
        }

        /// <summary>
        /// Gets the selected text, or <see langword="null"/> when nothing is selected or the
        /// container can't supply it.
        /// </summary>
        public string Text
        {
            get
            {
                if (IsEmpty || this.textContainer == null)
                {
                    return null;
                }

                TextPointer position1 = Start;
                TextPointer position2 = End;
                return this.textContainer.GetText(ref position1, ref position2);
            }
        }

        /// <summary>
        /// Selects the text between two positions.
        /// </summary>
        /// <param name="start">The position the selection starts at.</param>
        /// <param name="end">The position the selection ends at.</param>
        public void Select(TextPointer start, TextPointer end)
        {
            SetEnds(start, end);
            OnPropertyChanged("Start");
            OnPropertyChanged("End");
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        public void Unselect()
        {
            Select(null, null);
        }

        /// <summary>
        /// Returns a range over the text selected now, unaffected by later selection changes.
        /// </summary>
        public TextRange Clone()
        {
            return new TextRange(Start, End);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
