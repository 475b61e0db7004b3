/// <summary>
/// Holds 26 int constants, each named Code followed by its own value, so a name adds nothing beyond
/// the number. No two constants share a value, and declaration order is not numeric order. Being
/// const, they can serve as switch case labels.
/// </summary>
static class ProtocolCodes
{
    public const int Code2057 = 2057;
    public const int Code10 = 10;

    public const int Code133 = 133;

    public const int Code47 = 47;
    public const int Code252 = 252;

    public const int Code60 = 60;

    public const int Code512 = 512;
    public const int Code520 = 520;

    public const int Code513 = 513;

    public const int Code190 = 190;
    public const int Code515 = 515;

    public const int Code638 = 638;
    

    public const int Code189 = 189;
    public const int Code516 = 516;

    public const int Code253 = 253;
    

    public const int Code214 = 214;

    public const int Code517 = 517;

    public const int Code6 = 6;

    public const int Code519 = 519;

    public const int Code34 = 34;

    public const int Code66 = 66;

    public const int Code224 = 224;

    public const int Code1054 = 1054;
    public const int Code229 = 229;

    public const int Code125 = 125;

    public const int Code440 = 440;
    

}
