using System;
using System.Collections.Generic;
using System.Globalization;

namespace ExpressionParser
{
	/// <summary>
	/// A parsed arithmetic expression over named parameters, evaluated with the parameter values in
	/// the order the names were given.
	/// </summary>
	public class Expression
	{
		/// <summary>
		/// Takes the parameter values indexed as the names were given to Parse.
		/// </summary>
		private readonly Func<double[], double> root;
		private readonly HashSet<string> usedParameters;

		internal Expression(Func<double[], double> root, HashSet<string> usedParameters)
		{
			this.root = root;
			this.usedParameters = usedParameters;
		}

		/// <summary>
		/// The parameter names the text mentions.
		/// </summary>
		public ICollection<string> UsedParameters { get { return usedParameters; } }

		public double Evaluate(params double[] parameterValues)
		{
			return root(parameterValues);
		}
	}

	/// <summary>
	/// Parses expressions such as "base + 2.5 * pow(level, 1.2) - min(a, b)": numbers, parameter
	/// names, + - * / % ^, parentheses, unary minus, the constants pi and e, and the functions abs,
	/// ceil, floor, round, sqrt, exp, log (natural, or log(x, base)), pow, min, max and
	/// clamp(x, min, max). A parameter missing from the values evaluates as zero.
	/// </summary>
	public static class ExpressionCompiler
	{
		/// <summary>
		/// Each function gets its arguments already evaluated, in order, and the count is not
		/// checked: too few throw IndexOutOfRangeException on evaluation, extra ones are ignored.
		/// round sends halves away from zero, so round(2.5) is 3 and round(-2.5) is -3. clamp(5, 0,
		/// 3) is 3, and when min exceeds max, min wins: clamp(5, 4, 2) is 4.
		/// </summary>
		private static readonly Dictionary<string, ExpressionDelegate> functions = new Dictionary<string, ExpressionDelegate>
		{
			{ "abs", p => Math.Abs(p[0]) },
			{ "ceil", p => Math.Ceiling(p[0]) },
			{ "floor", p => Math.Floor(p[0]) },
			{ "round", p => Math.Round(p[0], MidpointRounding.AwayFromZero) },
			{ "sqrt", p => Math.Sqrt(p[0]) },
			{ "exp", p => Math.Exp(p[0]) },
			{ "log", p => p.Length > 1 ? Math.Log(p[0], p[1]) : Math.Log(p[0]) },
			{ "pow", p => Math.Pow(p[0], p[1]) },
			{ "min", p => Math.Min(p[0], p[1]) },
			{ "max", p => Math.Max(p[0], p[1]) },
			{ "clamp", p => Math.Max(p[1], Math.Min(p[2], p[0])) },
		};

		/// <summary>
		/// Parameters are looked up first, so a parameter named pi or e hides the constant.
		/// </summary>
		private static readonly Dictionary<string, double> constants = new Dictionary<string, double>
		{
			{ "pi", Math.PI },
			{ "e", Math.E },
		};

		/// <summary>
		/// Throws FormatException on bad text or an unknown name.
		/// </summary>
		public static Expression Parse(string text, params string[] parameterNames)
		{
			var parser = new Parser(text, parameterNames);
			var root = parser.ParseExpression();
			parser.SkipSpaces();
			// Text left after a whole expression is an error, so "1 2" fails at the 2.
			if (parser.position != text.Length)
				throw parser.Error("unexpected '" + text[parser.position] + "'");
			return new Expression(root, parser.used);
		}

		private class Parser
		{
			private readonly string text;
			private readonly string[] parameterNames;
			public readonly HashSet<string> used = new HashSet<string>();
			public int position;

			public Parser(string text, string[] parameterNames)
			{
				this.text = text;
				this.parameterNames = parameterNames;
			}

			public FormatException Error(string message)
			{
				return new FormatException(string.Format("Expression \"{0}\" at {1}: {2}", text, position, message));
			}

			public void SkipSpaces()
			{
				while (position < text.Length && char.IsWhiteSpace(text[position]))
					position++;
			}

			private bool Accept(char c)
			{
				SkipSpaces();
				if (position < text.Length && text[position] == c)
				{
					position++;
					return true;
				}
				return false;
			}

			private void Expect(char c)
			{
				if (!Accept(c))
					throw Error("'" + c + "' expected");
			}

			public Func<double[], double> ParseExpression()
			{
				var left = ParseTerm();
				while (true)
				{
					// + and - chain leftwards: "8 - 3 - 2" is (8 - 3) - 2 = 3.
					if (Accept('+'))
					{
						// a and b are copies: a closure over left itself would see its later value
						// and call itself.
						var a = left; var b = ParseTerm();
						left = p => a(p) + b(p);
					}
					else if (Accept('-'))
					{
						var a = left; var b = ParseTerm();
						left = p => a(p) - b(p);
					}
					else
						return left;
				}
			}

			private Func<double[], double> ParseTerm()
			{
				var left = ParseUnary();
				while (true)
				{
					if (Accept('*'))
					{
						var a = left; var b = ParseUnary();
						left = p => a(p) * b(p);
					}
					else if (Accept('/'))
					{
						var a = left; var b = ParseUnary();
						left = p => a(p) / b(p);
					}
					else if (Accept('%'))
					{
						var a = left; var b = ParseUnary();
						// % keeps the dividend's sign, so -7 % 3 is -1. Division by zero gives
						// infinity or NaN, not an exception.
						left = p => a(p) % b(p);
					}
					else
						return left;
				}
			}

			private Func<double[], double> ParseUnary()
			{
				if (Accept('-'))
				{
					var a = ParseUnary();
					return p => -a(p);
				}
				if (Accept('+'))
					return ParseUnary();
				var basis = ParsePrimary();
				// ^ binds tighter than a leading minus and than *: "-2^2" is -4, "2*3^2" is 18.
				if (Accept('^'))
				{
					// The exponent is parsed as a unary, so ^ groups rightwards: 2^3^2 is 2^9 =
					// 512, and 2^-1 is 0.5.
					var exponent = ParseUnary();
					return p => Math.Pow(basis(p), exponent(p));
				}
				return basis;
			}

			private Func<double[], double> ParsePrimary()
			{
				SkipSpaces();
				if (Accept('('))
				{
					var inner = ParseExpression();
					Expect(')');
					return inner;
				}
				if (position >= text.Length)
					throw Error("value expected");

				var start = position;
				if (char.IsDigit(text[position]) || text[position] == '.')
				{
					// Digits and dots are taken together, so "1.2.3" reaches TryParse and fails as
					// a bad number.
					while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'))
						position++;
					if (position < text.Length && (text[position] == 'e' || text[position] == 'E'))
					{
						position++;
						if (position < text.Length && (text[position] == '+' || text[position] == '-'))
							position++;
						while (position < text.Length && char.IsDigit(text[position]))
							position++;
					}
					double number;
					// The invariant culture keeps '.' as the decimal point whatever the device's
					// language.
					if (!double.TryParse(text.Substring(start, position - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
						throw Error("bad number");
					return p => number;
				}

				if (!char.IsLetter(text[position]) && text[position] != '_')
					throw Error("unexpected '" + text[position] + "'");
				while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_'))
					position++;
				var name = text.Substring(start, position - start);

				// A name followed by '(' is always a call, even when it is also a parameter name;
				// spaces may come between them.
				if (Accept('('))
				{
					ExpressionDelegate function;
					if (!functions.TryGetValue(name, out function))
						throw Error("unknown function " + name);
					var arguments = new List<Func<double[], double>>();
					if (!Accept(')'))
					{
						do
							arguments.Add(ParseExpression());
						while (Accept(','));
						Expect(')');
					}
					var args = arguments.ToArray();
					return p =>
					{
						var values = new double[args.Length];
						for (int i = 0; i < args.Length; i++)
							values[i] = args[i](p);
						return function(values);
					};
				}

				// Names match exactly and case-sensitively; with duplicate names the first one is
				// read.
				var index = Array.IndexOf(parameterNames, name);
				if (index >= 0)
				{
					// Only names read as values are recorded.
					used.Add(name);
					return p => index < p.Length ? p[index] : 0;
				}
				double constant;
				if (constants.TryGetValue(name, out constant))
					return p => constant;
				throw Error("unknown name " + name);
			}
		}
	}
}
