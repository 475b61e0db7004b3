/// <summary>
/// The subkind of a formula token, as the formula parser sets it; None when the kind needs none.
/// </summary>
enum Stage
{
    None,
    Start,
    Stop,
    Text,
    Number,
    Logical,
    Error,
    Range,
    Math,
    Concatenation,
    Intersection,
    Union
}
