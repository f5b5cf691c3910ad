// Stand-in for PlayMaker's action attributes (inspector hints only) and its namespaces the scripts import.
using System;

namespace HutongGames.PlayMaker
{
    public enum ActionCategory { Math }
    public enum UIHint { FsmString, FsmFloat, FsmBool, FsmObject }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionCategoryAttribute : Attribute
    {
        /// <summary>
        /// Both constructors drop the category; PlayMaker's own attribute keeps it as a readable
        /// property.
        /// </summary>
        public ActionCategoryAttribute(string category) { }
        public ActionCategoryAttribute(ActionCategory category) { }
    }
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string text) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RequiredFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class UIHintAttribute : Attribute { public UIHintAttribute(UIHint hint) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class CheckForComponentAttribute : Attribute { public CheckForComponentAttribute(Type type) { } }
}

namespace HutongGames.PlayMaker.Actions { }

namespace DarkTonic.PlayMaker.Xml { }
