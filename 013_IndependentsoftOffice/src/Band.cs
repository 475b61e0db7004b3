/// <summary>
/// The kind of a formula token, as the formula parser sets it.
/// </summary>
enum Band
{
    Operand,
    Function,
    Subexpression,
    Argument,
    OperatorPrefix,
    OperatorInfix,
    OperatorPostfix,
    Whitespace,
    Unknown
}
