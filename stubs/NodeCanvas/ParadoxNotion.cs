// Stand-in for ParadoxNotion's design attributes, operation/compare tools and JSONSerializer (which hands on to
// System.Text.Json): lets the game's NodeCanvas tasks and scripts run here without the plug-in.
using System;
using System.Text.Json;

namespace ParadoxNotion
{
    public enum OperationMethod { Set, Add, Subtract, Multiply, Divide }
    public enum CompareMethod { EqualTo, GreaterThan, LessThan, GreaterOrEqualTo, LessOrEqualTo, NotEqualTo }

    public static class OperationTools
    {
        public static string GetOperationString(OperationMethod om)
        {
            switch (om)
            {
                case OperationMethod.Add: return " += ";
                case OperationMethod.Subtract: return " -= ";
                case OperationMethod.Multiply: return " *= ";
                case OperationMethod.Divide: return " /= ";
                default: return " = ";
            }
        }

        public static string GetCompareString(CompareMethod cm)
        {
            switch (cm)
            {
                case CompareMethod.GreaterThan: return " > ";
                case CompareMethod.LessThan: return " < ";
                case CompareMethod.GreaterOrEqualTo: return " >= ";
                case CompareMethod.LessOrEqualTo: return " <= ";
                case CompareMethod.NotEqualTo: return " != ";
                default: return " == ";
            }
        }

        public static int Operate(int a, int b, OperationMethod om)
        {
            switch (om)
            {
                case OperationMethod.Add: return a + b;
                case OperationMethod.Subtract: return a - b;
                case OperationMethod.Multiply: return a * b;
                case OperationMethod.Divide: return a / b;
                default: return b;
            }
        }

        public static float Operate(float a, float b, OperationMethod om)
        {
            switch (om)
            {
                case OperationMethod.Add: return a + b;
                case OperationMethod.Subtract: return a - b;
                case OperationMethod.Multiply: return a * b;
                case OperationMethod.Divide: return a / b;
                default: return b;
            }
        }

        public static bool Compare(int a, int b, CompareMethod cm)
        {
            switch (cm)
            {
                case CompareMethod.GreaterThan: return a > b;
                case CompareMethod.LessThan: return a < b;
                case CompareMethod.GreaterOrEqualTo: return a >= b;
                case CompareMethod.LessOrEqualTo: return a <= b;
                case CompareMethod.NotEqualTo: return a != b;
                default: return a == b;
            }
        }

        /// <summary>Floats within floatingPoint of each other count as equal.</summary>
        public static bool Compare(float a, float b, CompareMethod cm, float floatingPoint)
        {
            bool equal = Math.Abs(a - b) <= floatingPoint;
            switch (cm)
            {
                case CompareMethod.GreaterThan: return a > b && !equal;
                case CompareMethod.LessThan: return a < b && !equal;
                case CompareMethod.GreaterOrEqualTo: return a > b || equal;
                case CompareMethod.LessOrEqualTo: return a < b || equal;
                case CompareMethod.NotEqualTo: return !equal;
                default: return equal;
            }
        }
    }
}

namespace ParadoxNotion.Design
{
    /// <summary>
    /// The design attributes here drop the arguments they are given. Reflection finds the attribute
    /// but not its category, icon or slider range, which ParadoxNotion's own attributes keep in
    /// readonly fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)] public class CategoryAttribute : Attribute { public CategoryAttribute(string category) { } }
    [AttributeUsage(AttributeTargets.Class)] public class IconAttribute : Attribute { public IconAttribute(string iconName, bool fixedColor = false) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RequiredFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class BlackboardOnlyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SliderFieldAttribute : Attribute { public SliderFieldAttribute(float min, float max) { } }
    /// <summary>Names the methods a task wants called, with EventData, for each event its graph owner gets.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EventReceiverAttribute : Attribute
    {
        public readonly string[] eventMessages;
        public EventReceiverAttribute(params string[] eventMessages) { this.eventMessages = eventMessages; }
    }
}

namespace ParadoxNotion.Serialization
{
    public static class JSONSerializer
    {
        /// <summary>
        /// With IncludeFields, System.Text.Json writes only public fields and properties. Private
        /// fields marked [SerializeField], which ParadoxNotion's serializer keeps, are left out of
        /// the string.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string Serialize(Type type, object value) { return JsonSerializer.Serialize(value, type, options); }
        public static T Deserialize<T>(string serializedState) { return JsonSerializer.Deserialize<T>(serializedState, options); }
    }
}
