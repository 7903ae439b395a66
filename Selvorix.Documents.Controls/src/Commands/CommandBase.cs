/*
 * Abstract WPF command whose Execute runs OnExecute only when CanExecute approves the same
 * parameter, while subclasses call OnCanExecuteChanged to tell listeners that the answer may have
 * changed.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Selvorix.Documents.Controls.Commands {
    public abstract class CommandBase : DependencyObject, ICommand {
        public event EventHandler CanExecuteChanged;
        public abstract bool CanExecute(object parameter);
        protected abstract void OnExecute(object parameter);

        protected void OnCanExecuteChanged() {
            if(CanExecuteChanged != null) {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public void Execute(object parameter) {
            // Execute checks again, so a caller that skips CanExecute still cannot run a command
            // that is not allowed.
            if(!CanExecute(parameter)) {
                return;
            }
            OnExecute(parameter);
        }
    }
}
