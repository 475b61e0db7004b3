/*
 * Proofing state values; the zero default is Clean, with None last.
 */
namespace Independentsoft.Office.Word
{
	public enum ProofStateType
    {
        Clean,
        Dirty,
        None
    }
}
