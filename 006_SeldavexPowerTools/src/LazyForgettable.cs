using System;

namespace Seldavex.PowerTools;

/// <summary>
/// Like <see cref="Lazy{T}"/>: the value is made by the factory on first use and then kept, until
/// <see cref="Forget"/> drops it so the next use makes it again. Safe to use from several threads.
/// </summary>
public class LazyForgettable<T>
{
    private readonly Func<T> _factory;
    private readonly object _sync = new();
    private bool _hasValue;
    private T _value;

    public LazyForgettable(Func<T> factory)
    {
        _factory = Guard.AgainstNull(factory, nameof(factory));
    }

    /// <summary>The kept value, made first when there is none.</summary>
    public T Value()
    {
        lock (_sync)
        {
            if (!_hasValue)
            {
                _value = _factory();
                _hasValue = true;
            }

            return _value;
        }
    }

    /// <summary>Drops the kept value.</summary>
    public void Forget()
    {
        lock (_sync)
        {
            _hasValue = false;
            _value = default;
        }
    }
}
