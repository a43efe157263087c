/*
 * Contract for copying values in from another instance of `T`.
 */
using System.Collections.Generic;

namespace MELVATIA.Common.Interfaces
{
    public interface IAssignable<T>
    {
        List<object> AssignFrom(T from);
    }
}
