// Stand-in for the script runtime that compiled engine scripts call (Boo.Lang.Runtime.RuntimeServices
// and UnityScript.Lang.UnityRuntimeServices): late-bound member access and operators by reflection,
// only the members that the scripts call. No package registry here serves these assemblies.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Sets a public field or property by name, converting the value to its type.</summary>
        public static void SetProperty(object target, string name, object value)
        {
            var type = target.GetType();
            var field = type.GetField(name);
            var property = type.GetProperty(name);
            var memberType = field?.FieldType ?? property?.PropertyType ?? throw new MissingMemberException(type.Name, name);
            if (value != null && !memberType.IsInstanceOfType(value)) value = Convert.ChangeType(value, memberType);
            if (field != null) field.SetValue(target, value);
            else property.SetValue(target, value);
        }

        static bool IsNumber(object o) => o is int || o is float || o is double || o is long;

        /// <summary>Numbers compare by value, anything else by Equals.</summary>
        public static bool EqualityOperator(object left, object right) =>
            IsNumber(left) && IsNumber(right) ? Convert.ToDouble(left) == Convert.ToDouble(right) : Equals(left, right);

        /// <summary>Arithmetic and comparison on boxed numbers: int with int stays int, with a float gives float.</summary>
        public static object InvokeBinaryOperator(string operatorName, object left, object right)
        {
            double a = ((IConvertible)left).ToDouble(null), b = ((IConvertible)right).ToDouble(null);
            bool ints = left is int && right is int;
            switch (operatorName)
            {
                case "op_Multiply": return ints ? (object)((int)left * (int)right) : (float)(a * b);
                case "op_Addition": return ints ? (object)((int)left + (int)right) : (float)(a + b);
                case "op_GreaterThan": return a > b;
                case "op_LessThan": return a < b;
                default: throw new MissingMethodException(operatorName);
            }
        }

        public static bool UnboxBoolean(object value) => (bool)value;
        public static float UnboxSingle(object value) => Convert.ToSingle(value);
        public static bool ToBool(object value) => value is bool b ? b : value != null;
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>A public field or property by name; a missing one throws, naming it.</summary>
        public static object GetProperty(object target, string name)
        {
            var type = target.GetType();
            var field = type.GetField(name);
            if (field != null) return field.GetValue(target);
            var property = type.GetProperty(name) ?? throw new MissingMemberException(type.Name, name);
            return property.GetValue(target);
        }

        /// <summary>Calls the method by name; an IEnumerator it returns on a script of scriptBaseType is started as a coroutine.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public)
                ?? throw new MissingMethodException(target.GetType().Name, name);
            object result;
            try { result = method.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            if (result is IEnumerator routine && scriptBaseType.IsInstanceOfType(target))
                ((UnityEngine.MonoBehaviour)target).StartCoroutine(routine);
            return result;
        }
    }
}
