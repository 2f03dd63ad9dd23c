// Stand-in for the UnityScript/Boo runtime that decompiled scripts call (Boo.Lang.Runtime.RuntimeServices,
// UnityScript.Lang.Array and UnityScript.Lang.UnityRuntimeServices): late binding done by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

		// A member by name, on an object.
		static MemberInfo Member(object target, string name, out object self)
		{
			Type t = target.GetType();
			self = target;
			return (MemberInfo)t.GetField(name, Any) ?? t.GetProperty(name, Any) ?? throw new MissingMemberException(t.Name, name);
		}

		public static object GetProperty(object target, string name)
		{
			MemberInfo m = Member(target, name, out object self);
			return m is FieldInfo f ? f.GetValue(self) : ((PropertyInfo)m).GetValue(self);
		}

		public static object SetProperty(object target, string name, object value)
		{
			MemberInfo m = Member(target, name, out object self);
			if (m is FieldInfo f) f.SetValue(self, Coerce(value, f.FieldType));
			else ((PropertyInfo)m).SetValue(self, Coerce(value, ((PropertyInfo)m).PropertyType));
			return value;
		}

		public static object GetSlice(object target, string name, object[] args) => ((IList)GetProperty(target, name))[UnboxInt32(args[0])];

		public static object Invoke(object target, string name, object[] args)
		{
			MethodInfo[] ms = target.GetType().GetMethods(Any).Where(m => m.Name == name && m.GetParameters().Length == args.Length).ToArray();
			MethodInfo best = ms.FirstOrDefault(m => m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok)) ?? ms.FirstOrDefault()
				?? throw new MissingMethodException(target.GetType().Name, name);
			return best.Invoke(target, best.GetParameters().Select((p, i) => Coerce(args[i], p.ParameterType)).ToArray());
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}

		static bool IsNumber(object o) => o is int || o is float || o is double || o is long || o is short || o is byte;

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs || !ToBool(lhs ?? rhs) && (lhs ?? rhs) is UnityEngine.Object;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static bool ToBool(object value) => value switch
		{
			null => false,
			bool b => b,
			string s => s.Length > 0,
			UnityEngine.Object o => o,
			_ => !IsNumber(value) || Convert.ToDouble(value) != 0
		};

		/// <summary>
		/// Only op_Addition and op_LessThan are handled in this stub, and any other operator name
		/// throws NotSupportedException. The Boo runtime also resolves the other arithmetic and
		/// comparison operators.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			switch (operatorName)
			{
				case "op_Addition":
					if (lhs is string || rhs is string) return Convert.ToString(lhs) + Convert.ToString(rhs);
					if (lhs is int a && rhs is int b) return a + b;
					return Convert.ToDouble(lhs) + Convert.ToDouble(rhs);
				case "op_LessThan":
					return Convert.ToDouble(lhs) < Convert.ToDouble(rhs);
			}
			throw new NotSupportedException(operatorName);
		}

		public static int UnboxInt32(object value) => Convert.ToInt32(value);
	}
}

namespace UnityScript.Lang
{
	using Boo.Lang.Runtime;

	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name) => RuntimeServices.GetProperty(target, name);

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) => RuntimeServices.Invoke(target, name, args);

		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();
	}

	// UnityScript's growable Array: setting past the end grows it.
	public class Array : IEnumerable
	{
		List<object> items = new List<object>();

		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public int length => items.Count;

		public void Push(object value) => items.Add(value);

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}
