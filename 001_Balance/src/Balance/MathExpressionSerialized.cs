using System;
using System.Linq;
using System.Reflection;
using ExpressionParser;

namespace Balance
{
	/// <summary>
	/// Marks the method of a MathExpressionSerialized class that evaluates its expression: the
	/// method's parameter names are the names the expression may use.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class MathExpressionEvaluatorAttribute : Attribute
	{
	}

	/// <summary>
	/// A formula kept in the balance as text, e.g. "100 + 20 * level". T names its evaluator with
	/// [MathExpressionEvaluator] and passes that method's arguments, in order, to
	/// EvaluateMathExpression.
	/// </summary>
	[Serializable]
	public abstract class MathExpressionSerialized<T> where T : MathExpressionSerialized<T>
	{
		private static readonly string[] parameterNames = typeof(T)
			.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(m => m.IsDefined(typeof(MathExpressionEvaluatorAttribute), true))
			.SelectMany(m => m.GetParameters().Select(p => p.Name))
			.ToArray();

		public string expression;

		[NonSerialized]
		private Expression parsed;

		public bool IsValid { get { return !string.IsNullOrEmpty(expression); } }

		/// <summary>
		/// The parameter names the expression uses.
		/// </summary>
		public System.Collections.Generic.ICollection<string> ExpressionParameters { get { return Parsed.UsedParameters; } }

		/// <summary>
		/// Parsed on first use; a bad expression throws FormatException then.
		/// </summary>
		private Expression Parsed
		{
			get
			{
				if (parsed == null)
					parsed = ExpressionCompiler.Parse(expression ?? "0", parameterNames);
				return parsed;
			}
		}

		protected double EvaluateMathExpression(params double[] parameterValues)
		{
			return Parsed.Evaluate(parameterValues);
		}
	}
}
