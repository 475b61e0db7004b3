/*
 * Supplies the form-specific details to the base ProgId editor: the edited property name, the
 * wizard title, and a default file name chosen by project-kind identifier.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObroVik.OL.Design
{
	public class OBDELIXOlProgIdEditor : ObroVik.Extensions.Design.OBDELIXProgIdEditor
	{
        public override string PropertyName()
		{
			return "FormClassName";
		}

		public override string GetWizardName()
		{
			return "OBDELIX Outlook Form";
		}

        public override string GetDefaultItemName(string ProjectKind)
		{
			switch(ProjectKind.ToUpper())
			{
				case "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}":
					return "OBDELIXOlForm.cs";
				case "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}":
					return "OBDELIXOlForm.vb";
				// Unrecognised project kinds get an empty name.
				default:
					return String.Empty;
			}
		}
	}
}
