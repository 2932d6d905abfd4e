using System;

namespace JalvoBex.DataAccess
{
    /// <summary>
    /// Raised after a data-access list has been reloaded; type is the data-access class.
    /// </summary>
    public delegate void DelegateBDChanged(Type type);
}
