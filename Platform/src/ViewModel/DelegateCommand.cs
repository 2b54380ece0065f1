/*
 * Wraps two delegates as an ICommand and caches the last CanExecute answer, raising
 * CanExecuteChanged from inside CanExecute whenever that answer flips.
 */
using System;
using System.Windows.Input;

namespace Platform.ViewModel
{
    public class DelegateCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        Action<object> executeAction;
        Func<object, bool> canExecute;

        bool canExecuteCache;

        public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute)
        {
            this.executeAction = executeAction;
            this.canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // The cache starts false, so a first result of true raises the event once, while a
            // repeated call with the same answer raises nothing. A null canExecute throws here.
            bool temp = canExecute(parameter);

            if (canExecuteCache != temp)
            {
                canExecuteCache = temp;
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, new EventArgs());
                }
            }

            return canExecuteCache;

        }

        public void Execute(object parameter)
        {
            executeAction(parameter);
        }
    }
}
