using System;

namespace IxsaTro.Data.Interfaces
{
    /// <summary>
    /// Runs every command on one connection that stays open until the scope is disposed.
    /// </summary>
    public interface IScopedDbAction : IDbAction, IDisposable
    {
    }
}
