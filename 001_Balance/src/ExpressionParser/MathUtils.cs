/*
 * Expression evaluation shapes: functions over any number of doubles returning one or several
 * doubles.
 */
namespace ExpressionParser
{
	public delegate double ExpressionDelegate( params double[] aParams );

	public interface IValue
	{
		double Value{ get; }
	}

	public delegate double[] MultiResultDelegate( params double[] aParams );
}
