using System;
using System.Collections.Generic;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Class that helps to compare a particular property
    /// </summary>
    /// <typeparam name="T"></typeparam>
    class PropertyComparer<T> : IComparer<T>
    {
        /// <summary>
        /// Property name to be compared on...
        /// </summary>
        private String propertyName;

        /// <summary>
        /// Constructor - takes in the property name to compare on
        /// </summary>
        internal PropertyComparer(String propertyName)
        {
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Compares first object with the values of second
        /// </summary>
        /// <param name="firstObject"></param>
        /// <param name="secondObject"></param>
        /// <returns></returns>
        public int Compare(T firstObject, T secondObject)
        {
            // The property is looked up on each object's runtime type on every compare. It must
            // exist, or GetProperty returns null and the call throws.
            Object firstValue = firstObject.GetType().GetProperty(propertyName).GetValue(firstObject, null);
            Object secondValue = secondObject.GetType().GetProperty(propertyName).GetValue(secondObject, null);
            // A null value sorts before any non-null value, and two nulls compare as equal.
            if (firstValue != null && secondValue == null) return 1;
            if (firstValue == null && secondValue != null) return -1;
            if (firstValue == null && secondValue == null) return 0;
            // Non-null values must implement IComparable and accept the other value's type, or the
            // cast or CompareTo throws.
            return ((IComparable)firstValue).CompareTo(secondValue);
        }
    }
}
