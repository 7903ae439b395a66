namespace Selvorix.Documents.Controls
{
    /// <summary>
    /// One place in a <see cref="NavigationHistory" />: either a link target or a text position.
    /// Two items are equal when they point to the same place, so navigating to the place the
    /// history already stands on adds no entry.
    /// </summary>
    public class NavigationHistoryItem
    {
        #region Fields

        private readonly LinkTarget linkTarget;
        private readonly TextPointer position;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationHistoryItem" /> class for a link target.
        /// </summary>
        /// <param name="linkTarget">The link target navigated to.</param>
        public NavigationHistoryItem(LinkTarget linkTarget)
        {
            this.linkTarget = linkTarget;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationHistoryItem" /> class for a text position.
        /// </summary>
        /// <param name="position">The text position navigated to.</param>
        public NavigationHistoryItem(TextPointer position)
        {
            this.position = position;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the link target, or null for an item made from a text position.
        /// </summary>
        public LinkTarget LinkTarget
        {
            get { return linkTarget; }
        }

        /// <summary>
        /// Gets the text position, or null for an item made from a link target.
        /// </summary>
        public TextPointer Position
        {
            get { return position; }
        }

        #endregion

        #region Equality

        public static bool operator ==(NavigationHistoryItem item1, NavigationHistoryItem item2)
        {
            if (object.ReferenceEquals(item1, item2))
                return true;
            if (object.ReferenceEquals(item1, null) || object.ReferenceEquals(item2, null))
                return false;

            return SameLinkTarget(item1.linkTarget, item2.linkTarget) && SamePosition(item1.position, item2.position);
        }

        public static bool operator !=(NavigationHistoryItem item1, NavigationHistoryItem item2)
        {
            return !(item1 == item2);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as NavigationHistoryItem);
        }

        public override int GetHashCode()
        {
            if (linkTarget != null)
                return linkTarget.Page == null ? 0 : linkTarget.Page.PageNumber;

            return position == null ? 0 : position.PageNumber ^ position.TextIndex;
        }

        private static bool SameLinkTarget(LinkTarget target1, LinkTarget target2)
        {
            if (target1 == null || target2 == null)
                return target1 == target2;

            return target1.Page == target2.Page && target1.Name == target2.Name;
        }

        private static bool SamePosition(TextPointer position1, TextPointer position2)
        {
            if (position1 == null || position2 == null)
                return position1 == position2;

            return position1.PageNumber == position2.PageNumber && position1.TextIndex == position2.TextIndex;
        }

        #endregion
    }
}
