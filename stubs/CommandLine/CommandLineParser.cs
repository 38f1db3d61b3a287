// Stand-in for CommandLine 1.x (a parser driven by attributes on public fields): fills the option fields of the target object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace CommandLine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class OptionAttribute : Attribute
	{
		public OptionAttribute(string shortName, string longName)
		{
			ShortName = shortName;
			LongName = longName;
		}

		public string ShortName { get; }
		public string LongName { get; }
	}

	/// <summary>An option whose value is split into a list at the separator.</summary>
	public class OptionListAttribute : OptionAttribute
	{
		public OptionListAttribute(string shortName, string longName, char separator) : base(shortName, longName)
		{
			Separator = separator;
		}

		public char Separator { get; }
	}

	/// <summary>Marks the field that takes every argument that is not an option, as a new list of the given type.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class ValueListAttribute : Attribute
	{
		public ValueListAttribute(Type concreteType)
		{
			ConcreteType = concreteType;
		}

		public Type ConcreteType { get; }
	}

	public interface ICommandLineParser
	{
		bool ParseArguments(string[] args, object options);
	}

	/// <summary>
	/// "-s value" or "--long value" / "--long=value"; a bool option takes no value. Returns false on an unknown
	/// option, a missing or malformed value, or a loose argument when the target has no value list.
	/// </summary>
	public class CommandLineParser : ICommandLineParser
	{
		public bool ParseArguments(string[] args, object options)
		{
			FieldInfo[] fields = options.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			FieldInfo valueField = fields.FirstOrDefault(f => f.IsDefined(typeof(ValueListAttribute), false));
			var values = valueField == null ? null : (IList<string>)Activator.CreateInstance(valueField.GetCustomAttribute<ValueListAttribute>().ConcreteType);

			for (int i = 0; i < args.Length; i++)
			{
				string arg = args[i], value = null;
				FieldInfo field;
				if (arg.StartsWith("--") && arg.Length > 2)
				{
					string name = arg.Substring(2);
					int eq = name.IndexOf('=');
					if (eq >= 0)
					{
						value = name.Substring(eq + 1);
						name = name.Substring(0, eq);
					}
					field = fields.FirstOrDefault(f => f.GetCustomAttribute<OptionAttribute>()?.LongName == name);
				}
				else if (arg.StartsWith("-") && arg.Length > 1)
				{
					field = fields.FirstOrDefault(f => f.GetCustomAttribute<OptionAttribute>()?.ShortName == arg.Substring(1));
				}
				else
				{
					if (values == null) return false;
					values.Add(arg);
					continue;
				}

				if (field == null) return false;
				if (field.FieldType == typeof(bool))
				{
					if (value != null) return false;
					field.SetValue(options, true);
					continue;
				}
				if (value == null)
				{
					if (++i == args.Length) return false;
					value = args[i];
				}

				var list = field.GetCustomAttribute<OptionAttribute>() as OptionListAttribute;
				if (list != null)
				{
					field.SetValue(options, new List<string>(value.Split(list.Separator)));
				}
				else if (field.FieldType == typeof(int))
				{
					int number;
					if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) return false;
					field.SetValue(options, number);
				}
				else
				{
					field.SetValue(options, value);
				}
			}

			valueField?.SetValue(options, values);
			return true;
		}
	}
}

namespace CommandLine.Text
{
	public class CopyrightInfo
	{
		private readonly string author;
		private readonly int[] years;

		public CopyrightInfo(string author, params int[] years)
		{
			this.author = author;
			this.years = years;
		}

		public override string ToString()
		{
			return "Copyright (C) " + string.Join(", ", years) + " " + author;
		}
	}
}
