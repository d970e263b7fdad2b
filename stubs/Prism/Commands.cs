// Stand-in for Prism's commands (Prism.Core, not served here): ICommand wrappers around delegates.
// CanExecuteChanged is raised on request only; nothing from WPF's CommandManager is used.
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// What both delegate commands share: the ICommand side and the CanExecuteChanged event.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter) => CanExecuteObject(parameter);

        void ICommand.Execute(object parameter) => ExecuteObject(parameter);

        protected abstract bool CanExecuteObject(object parameter);

        protected abstract void ExecuteObject(object parameter);
    }

    /// <summary>
    /// A command without parameter.
    /// </summary>
    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action _executeMethod;
        private readonly Func<bool> _canExecuteMethod;

        public DelegateCommand(Action executeMethod) : this(executeMethod, () => true)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public void Execute() => _executeMethod();

        public bool CanExecute() => _canExecuteMethod();

        protected override bool CanExecuteObject(object parameter) => CanExecute();

        protected override void ExecuteObject(object parameter) => Execute();
    }

    /// <summary>
    /// A command whose parameter is cast to T; a boxed enum arrives as its nullable form.
    /// </summary>
    public class DelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, _ => true)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public void Execute(T parameter) => _executeMethod(parameter);

        public bool CanExecute(T parameter) => _canExecuteMethod(parameter);

        protected override bool CanExecuteObject(object parameter) => CanExecute((T)parameter);

        protected override void ExecuteObject(object parameter) => Execute((T)parameter);
    }
}
