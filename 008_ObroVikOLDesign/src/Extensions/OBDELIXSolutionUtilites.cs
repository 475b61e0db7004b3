using System;
using EnvDTE;

namespace ObroVik.Extensions.Design
{
	/// <summary>
	/// The solution open in the development environment, read through its automation model.
	/// The environment that hosts the designers hands its automation object in through Dte.
	/// </summary>
	public class OBDELIXSolutionUtilites : IDisposable
	{
		public delegate void OnProcessClass(object processedClass);

		public static DTE Dte { get; set; }

		private Project project = ActiveProject();

		/// <summary>
		/// Name of the active project; "" when no project is open.
		/// </summary>
		public string CurrentProjectName
		{
			get { return project != null ? project.Name : ""; }
		}

		public void Dispose()
		{
			project = null;
		}

		internal static Project ActiveProject()
		{
			Array projects = Dte != null ? Dte.ActiveSolutionProjects as Array : null;
			return projects != null && projects.Length > 0 ? projects.GetValue(0) as Project : null;
		}

		/// <summary>
		/// Hands every class of the active project's code model to onProcessClass, namespace by namespace.
		/// </summary>
		public static void ProcessClasses(OnProcessClass onProcessClass)
		{
			Project p = ActiveProject();
			if (p != null && p.CodeModel != null)
			{
				ProcessElements(p.CodeModel.CodeElements, onProcessClass);
			}
		}

		private static void ProcessElements(CodeElements elements, OnProcessClass onProcessClass)
		{
			foreach (CodeElement element in elements)
			{
				if (element.Kind == vsCMElement.vsCMElementNamespace)
				{
					ProcessElements(((CodeNamespace)element).Members, onProcessClass);
				}
				else if (element.Kind == vsCMElement.vsCMElementClass)
				{
					onProcessClass(element);
				}
			}
		}

		/// <summary>
		/// The active project's assembly name; "" when no project is open.
		/// </summary>
		public static string GetAssemblyName()
		{
			Project p = ActiveProject();
			return p != null ? Convert.ToString(p.Properties.Item("AssemblyName").Value) : "";
		}
	}
}
