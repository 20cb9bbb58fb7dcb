/*
 * Predicates that evaluate one or two inputs to a bool; the input type parameters are
 * contravariant.
 */
using Torbero.Domain.Models.Contracts;
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Contracts
{
    public interface IToBoolean<in T>
    {
        bool Evaluate(T value);
    }

    public interface IToBoolean<in A, in B>
    {
        bool Evaluate(A a, B b);
    }
}
