/// <summary>
/// Step0 to Step11 take the values 0 to 11 in order.
/// </summary>
enum Stage
{
    Step0,
    Step1,
    Step2,
    Step3,
    Step4,
    Step5,
    Step6,
    Step7,
    Step8,
    Step9,
    Step10,
    Step11
}
