/*
 * Attaches an integer to a property or field, which can be read back through GetOrderValue;
 * derived classes inherit the attribute because it is declared with Inherited=true.
 */
namespace Annotations
{
    using System;
    using System.Runtime.CompilerServices;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited=true)]
    internal class OrderAttribute : Attribute
    {
        /// <summary>
        /// Holds the constructor's argument and does not change after construction.
        /// </summary>
        private int orderValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderAttribute(int order)
        {
            this.SetOrderValue(order);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetOrderValue(int order)
        {
            this.orderValue = order;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetOrderValue()
        {
            return this.orderValue;
        }
    }
}
