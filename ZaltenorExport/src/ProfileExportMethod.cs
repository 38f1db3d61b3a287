/*
 * Defines two field attributes: MergeableFormat, a marker allowed once per field, and
 * DefaultProperties, which can be repeated and carries the PropertyStorage given to its
 * constructor.
 */
using System;

using Zaltenor.Toys;

namespace Zaltenor.Export {
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class MergeableFormat : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class DefaultProperties : Attribute {
        private readonly PropertyStorage ps;
        public DefaultProperties(PropertyStorage ps) {
            this.ps = ps;
        }
        public PropertyStorage PropertyStorage { get { return ps; } }
    }
}
