// Stand-in for Prism.Core's commands (Prism.Commands): DelegateCommand and DelegateCommand<T>.
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace Prism.Commands;

/// <summary>Raises CanExecuteChanged on the thread that built the command, and observes properties.</summary>
public abstract class DelegateCommandBase : ICommand
{
    private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;
    private readonly HashSet<string> _observed = new();

    public event EventHandler CanExecuteChanged;

    public void RaiseCanExecuteChanged()
    {
        var handler = CanExecuteChanged;
        if (handler == null)
        {
            return;
        }

        if (_synchronizationContext != null && _synchronizationContext != SynchronizationContext.Current)
        {
            _synchronizationContext.Post(_ => handler(this, EventArgs.Empty), null);
        }
        else
        {
            handler(this, EventArgs.Empty);
        }
    }

    bool ICommand.CanExecute(object parameter) => CanExecute(parameter);

    void ICommand.Execute(object parameter) => Execute(parameter);

    protected abstract bool CanExecute(object parameter);

    protected abstract void Execute(object parameter);

    /// <summary>Raises CanExecuteChanged whenever the property named by the expression (e.g. () => IsBusy) changes.</summary>
    protected void ObservesPropertyInternal<T>(Expression<Func<T>> propertyExpression)
    {
        // Observing the same expression twice is silently ignored here, where Prism throws an
        // ArgumentException. Only the object that directly holds the property is watched, and it
        // is evaluated once, with no nested chain as Prism's property observer follows.
        if (propertyExpression.Body is not MemberExpression member || !_observed.Add(member.ToString()))
        {
            return;
        }

        var owner = member.Expression == null ? null : Expression.Lambda(member.Expression).Compile().DynamicInvoke();
        if (owner is INotifyPropertyChanged notifier)
        {
            notifier.PropertyChanged += (_, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == member.Member.Name)
                {
                    RaiseCanExecuteChanged();
                }
            };
        }
    }
}

/// <summary>A command that runs an action without a parameter.</summary>
public class DelegateCommand : DelegateCommandBase
{
    private readonly Action _executeMethod;
    private Func<bool> _canExecuteMethod;

    public DelegateCommand(Action executeMethod) : this(executeMethod, () => true)
    {
    }

    public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
    {
        _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
    }

    public void Execute() => _executeMethod();

    public bool CanExecute() => _canExecuteMethod();

    protected override void Execute(object parameter) => Execute();

    protected override bool CanExecute(object parameter) => CanExecute();

    public DelegateCommand ObservesProperty<T>(Expression<Func<T>> propertyExpression)
    {
        ObservesPropertyInternal(propertyExpression);
        return this;
    }

    public DelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
    {
        _canExecuteMethod = canExecuteExpression.Compile();
        ObservesPropertyInternal(canExecuteExpression);
        return this;
    }
}

/// <summary>A command that runs an action with a parameter of type <typeparamref name="T"/>.</summary>
public class DelegateCommand<T> : DelegateCommandBase
{
    private readonly Action<T> _executeMethod;
    private Func<T, bool> _canExecuteMethod;

    public DelegateCommand(Action<T> executeMethod) : this(executeMethod, _ => true)
    {
    }

    /// <summary>
    /// Prism rejects a T that is a non-nullable value type with an InvalidCastException in this
    /// constructor, while this stub accepts it.
    /// </summary>
    public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
    {
        _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
    }

    public void Execute(T parameter) => _executeMethod(parameter);

    public bool CanExecute(T parameter) => _canExecuteMethod(parameter);

    protected override void Execute(object parameter) => Execute((T)parameter);

    protected override bool CanExecute(object parameter) => CanExecute((T)parameter);

    public DelegateCommand<T> ObservesProperty<TType>(Expression<Func<TType>> propertyExpression)
    {
        ObservesPropertyInternal(propertyExpression);
        return this;
    }

    public DelegateCommand<T> ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
    {
        var canExecute = canExecuteExpression.Compile();
        _canExecuteMethod = _ => canExecute();
        ObservesPropertyInternal(canExecuteExpression);
        return this;
    }
}
