using System;
using System.Collections.Generic;

namespace MIVEFEN.LitJson
{
    /// <summary>
    /// Marks a class or struct with members that LitJson should ignore.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class JsonIgnoreMember : Attribute
    {
        /// <summary>
        /// Constructor to JsonIgnoreMember as an attribute.
        /// </summary>
        /// <param name="members">Members to ignore</param>
        public JsonIgnoreMember(params string[] members) : this(new List<string>(members))
        {
        }

        public JsonIgnoreMember(ICollection<string> members)
        {
            Members = new HashSet<string>(members);
        }

        /// <summary>
        /// Gets a list of members that should be ignored.
        /// </summary>
        public HashSet<string> Members { get; private set; }
    }

    /// <summary>
    /// Marks a field or property for LitJson to include.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class JsonInclude : Attribute
    {
        public JsonInclude()
        {
        }
    }
}
