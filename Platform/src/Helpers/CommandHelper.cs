/*
 * Adapts a pair of delegates into a WPF ICommand: CanExecute and Execute simply forward their
 * parameter to the supplied functions, and both delegates are required.
 */
using System;
using System.Windows.Input;

namespace Platform.Helpers
{
	internal class CommandHelper : ICommand
	{
		private Func<object, bool> _canExecute;
		private Action<object> _execute;

		internal CommandHelper(Func<object, bool> canExecute, Action<object> execute)
		{
			this._canExecute = canExecute;
			this._execute = execute;
			if (_canExecute == null)
			{
				throw new ArgumentNullException("canExecute");
			}
			if (_execute == null)
			{
				throw new ArgumentNullException("execute");
			}
		}

		bool ICommand.CanExecute(object parameter)
		{
			return _canExecute(parameter);
		}

		event System.EventHandler ICommand.CanExecuteChanged
		{
			// CanExecuteChanged forwards to CommandManager.RequerySuggested, so WPF re-asks
			// CanExecute on its own input and focus events.
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		void ICommand.Execute(object parameter)
		{
			_execute(parameter);
		}
	}
}
