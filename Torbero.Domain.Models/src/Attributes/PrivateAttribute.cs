/*
 * Marker attribute with no members; it matters only to code that checks for it.
 */
using System;

namespace Torbero.Domain.Models.Attributes
{
    public class PrivateAttribute : Attribute
    {
    }
}
