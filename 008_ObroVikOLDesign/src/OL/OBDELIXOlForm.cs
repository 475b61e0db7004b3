using System;
using System.Windows.Forms;

namespace ObroVik.OL
{
	/// <summary>
	/// Base class of the forms that a forms-collection item embeds in Outlook's windows.
	/// </summary>
	public class OBDELIXOlForm : Form
	{
	}
}
