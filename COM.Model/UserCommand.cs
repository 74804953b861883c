/*
 * Provides two ICommand implementations for WPF binding that wrap delegates passed in by the
 * caller: one takes an object parameter, and the generic one casts the parameter to T. Execute
 * runs the action only when CanExecute passes, and CanExecute returns true when no predicate was
 * given. When a predicate exists, CanExecuteChanged subscriptions are passed on to
 * CommandManager.RequerySuggested, so WPF asks for the state again after its own input events.
 * Without a predicate, handlers are ignored because the answer never changes.
 */
using System;
using System.Windows.Input;

namespace COM.Model
{
    /// <summary>
    /// 命令类型
    /// </summary>
    public class UserCommand:ICommand
    {
        private readonly Func<object, bool> _canExecute;
        private readonly Action<object> _execute;

        public UserCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public UserCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        #region Implementation of ICommand

        /// <summary>
        /// 可以执行事件
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are passed on rather than stored, so the command keeps no subscriber list
            // of its own.
            add { if (_canExecute != null) CommandManager.RequerySuggested += value; }
            remove { if (_canExecute != null) CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// 定义是否可以执行
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
                return true;
            return _canExecute(parameter);
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        public void Execute(object parameter)
        {
            // A null action makes Execute do nothing, and the CanExecute check also covers direct
            // calls that bypass the binding.
            if (_execute != null && CanExecute(parameter))
                _execute(parameter);
        }

        #endregion
    }

    /// <summary>
    /// 泛型命令
    /// </summary>
    public class UserCommand<T>:ICommand
    {
        private readonly Func<T, bool> _canExecute;
        private readonly Action<T> _execute;

        public UserCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            this._execute = execute;
            this._canExecute = canExecute;
        }

        public UserCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        #region Implementation of ICommand

        /// <summary>
        /// 可以执行事件
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { if (_canExecute != null) CommandManager.RequerySuggested += value; }
            remove { if (_canExecute != null) CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        public void Execute(object parameter)
        {
            if (_execute != null && CanExecute(parameter))
                _execute((T)parameter);
        }

        /// <summary>
        /// 定义是否可以执行
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
                return true;
            // Uses the same cast as Execute, so a parameter of the wrong type fails here first.
            return _canExecute((T)parameter);
        }

        #endregion
    }

}
