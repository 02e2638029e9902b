using System.Reflection;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>Answers each call of an interface through one handler; unanswered calls give defaults.</summary>
public class Fake : DispatchProxy
{
    private Func<MethodInfo, object[], object> _handler;

    public static T Of<T>(Func<MethodInfo, object[], object> handler)
    {
        var fake = DispatchProxy.Create<T, Fake>();
        ((Fake)(object)fake)._handler = handler;
        return fake;
    }

    protected override object Invoke(MethodInfo method, object[] args) =>
        _handler(method, args) ?? (method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null);
}
