// Stand-in for EasyEditor's inspector attributes: markers only.
using System;

namespace EasyEditor
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Class)]
    public class InspectorAttribute : Attribute
    {
        public string group { get; set; }
        public int order { get; set; }
        public string rendererType { get; set; }
    }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true)]
    public class VisibilityAttribute : Attribute { public VisibilityAttribute(string id, object value) { } }
}
