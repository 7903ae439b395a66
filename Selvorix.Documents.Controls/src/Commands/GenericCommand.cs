using System;
using System.Windows.Input;

namespace Selvorix.Documents.Controls.Commands {
    /// <summary>
    /// A command that runs the given delegates. <see cref="RaiseCanExecuteChanged"/> tells bound
    /// controls to query <see cref="CanExecute"/> again when the state it reads has changed.
    /// </summary>
    /// <typeparam name="T">The type of the command parameter.</typeparam>
    public class GenericCommand<T> : ICommand {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericCommand{T}"/> class.
        /// </summary>
        /// <param name="execute">Runs the command.</param>
        /// <param name="canExecute">Tells whether the command can run.</param>
        public GenericCommand(Action<T> execute, Func<T, bool> canExecute) {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// A parameter that is not a <typeparamref name="T"/> is passed on as its default value.
        /// </summary>
        public bool CanExecute(object parameter) {
            return canExecute(Convert(parameter));
        }

        /// <summary>
        /// Runs the command only while <see cref="CanExecute"/> allows it.
        /// </summary>
        public void Execute(object parameter) {
            if(!CanExecute(parameter)) {
                return;
            }
            execute(Convert(parameter));
        }

        public void RaiseCanExecuteChanged() {
            var handler = CanExecuteChanged;
            if(handler != null) {
                handler(this, EventArgs.Empty);
            }
        }

        private static T Convert(object parameter) {
            return parameter is T ? (T)parameter : default(T);
        }
    }
}
