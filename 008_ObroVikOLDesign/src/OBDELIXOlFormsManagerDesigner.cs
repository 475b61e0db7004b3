/*
 * Provides design-time support for the forms manager component. Initialize checks where the
 * component is placed: the root component's type name must match one of four accepted module
 * names, and when a current project name is reported, a second forms manager in the container
 * makes it throw. The designer offers a single verb, Reset Regions, which first resolves the
 * add-in's ProgID from the solution's classes through EnvDTE and then clears stored values and
 * item subkeys under the registry keys addressed by that ProgID. It also reports the manager's
 * items as associated components and keeps a ComponentChanged subscription from Initialize until
 * Dispose.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using ObroVik.Extensions.Design;

namespace ObroVik.OL.Design
{
	public class OBDELIXOlFormsManagerDesigner : System.ComponentModel.Design.ComponentDesigner
	{
		/// <summary>
		/// Filled once in the constructor and returned unchanged by Verbs.
		/// </summary>
		private DesignerVerbCollection dVerbs = new DesignerVerbCollection();
		private OBDELIXOlFormsManager	formsManager;
		private IComponentChangeService iComponentChangeService = null;
		public override DesignerVerbCollection Verbs 
		{
			get{ return dVerbs; }   
		}
	
		public override ICollection AssociatedComponents
		{
			get
			{
				// Returns a new list of the manager's items so the design environment handles them
				// together with the manager; returns null, after a trace message, when Initialize
				// did not receive a forms manager.
				if(formsManager != null)
				{
					ArrayList l = new ArrayList(formsManager.Items.Count);
					foreach(OBDELIXOlFormsCollectionItem f in formsManager.Items)
					{
						l.Add(f);
					}
					return l;
				}
				else
				{
					Trace.WriteLine("AssociatedComponents: formsManager is null");
					return null;
				}
			}
		}
		protected void onVerb(Object sender,EventArgs e)
		{
		}
		protected void onAbout(Object sender,EventArgs e)
		{
		}

		/// <summary>
		/// Root component type name, its full name, the resolved ProgID and an assembly name; each
		/// starts empty and is filled by Initialize, OnSetAddinProgID or SetProjectAssemblyName.
		/// </summary>
		private string AddinModuleType = String.Empty;
		private string FullNameAddinModuleBaseClass = String.Empty;
		private string addinProgID = String.Empty;
		private string assemblyName = String.Empty;

		public OBDELIXOlFormsManagerDesigner()
		{
			dVerbs.Add(new DesignerVerb("Reset Regions",new EventHandler(OnResetRegions)));
		}

		public override void Initialize(IComponent component)
		{
			// The base call comes first because GetService resolves services through the
			// component's site, which is set there.
			base.Initialize(component);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			formsManager = component as OBDELIXOlFormsManager;

			
			// A failure while reading the root component, such as a missing host, sets the type
			// name to empty so the check below sees an empty name instead of the exception.
			try
			{
				AddinModuleType = host.RootComponent.GetType().Name;
				FullNameAddinModuleBaseClass = host.RootComponent.GetType().FullName;
			}
			catch
			{
				AddinModuleType = string.Empty;
			}

			if(!Globals.CompareOBDELIXStrings(AddinModuleType, "OBDELIXAddinModule") &&
				!Globals.CompareOBDELIXStrings(AddinModuleType, "OBDELIXOutlookModule") &&
				!Globals.CompareOBDELIXStrings(AddinModuleType, "OBDELIXOutlookAddin") &&
				!Globals.CompareOBDELIXStrings(AddinModuleType, "OBDELIXAddin"))
			{
				throw new Exception("It isn't possible to place the component on the module of an inappropriate type. AddinModuleType: " + AddinModuleType + ".");
			}
			
			OBDELIXSolutionUtilites solutionUtilites = new OBDELIXSolutionUtilites();
			try
			{
				// Components are matched by type name, and the second forms manager found makes
				// Initialize throw, so at most one is accepted; the count is skipped when no
				// current project name is available.
				if(solutionUtilites.CurrentProjectName != "")
				{
					int itemCount = 0;
					for(int i = 0; i < host.Container.Components.Count; i++)
					{						
						Type t = typeof(OBDELIXOlFormsManager);
						if(Globals.CompareOBDELIXStrings(host.Container.Components[i].GetType().Name,t.Name))
						{
							itemCount++;
                            
							if(itemCount == 2)
							{
								throw new Exception("It isn't possible to place second " + t.Name + " component!");
							}
						}
					}
				}
				// The subscription comes after the checks, so a throwing Initialize leaves no
				// handler behind; the finally block disposes the solution helper on every path.
				iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
				if (iComponentChangeService != null)
				{
					iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(ComponentPropertyChanged);
				}

			}
			finally
			{
			    solutionUtilites.Dispose();
				solutionUtilites = null;
			}
			
		}

		public void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
		}


		protected override void Dispose(bool disposing)
		{
			// Removes the handler added in Initialize, since the change service's event would
			// otherwise keep a reference to this designer.
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(ComponentPropertyChanged);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs for each class in the solution and acts only on classes derived from the root
		/// component's full type name. The ProgID defaults to the class's full name and is replaced
		/// by the value of any ProgId attribute with its quotes trimmed, e.g. [ProgId("My.Addin")]
		/// gives My.Addin; with several matches, the last one processed wins.
		/// </summary>
		private void OnSetAddinProgID(object processedClass)
		{
			EnvDTE.CodeClass codeClass = (EnvDTE.CodeClass)processedClass;
			if(codeClass.get_IsDerivedFrom(FullNameAddinModuleBaseClass))
			{
				string fullName = codeClass.FullName;
				EnvDTE.CodeElements attributes = codeClass.Attributes;
				if(attributes.Count == 0)
				{
					addinProgID = fullName;
					return;
				}
				addinProgID = fullName;
				foreach(EnvDTE.CodeAttribute attribute in attributes)
				{
					if(Globals.CompareOBDELIXStrings(attribute.Name, "ProgId"))
					{
						addinProgID = attribute.Value.Trim('"');
					}
				}
			}
		}

		private void SetAddinProgID()
		{
			OBDELIXSolutionUtilites.ProcessClasses(new OBDELIXSolutionUtilites.OnProcessClass(OnSetAddinProgID));
		}

		private void SetProjectAssemblyName()
		{
			assemblyName = OBDELIXSolutionUtilites.GetAssemblyName();
		}

		protected void OnResetRegions(object sender, EventArgs e)
		{
			// The ProgID is resolved first because the module registry keys below are looked up by
			// it.
			SetAddinProgID();
			RegistryKey addinsRegistryKey = Utils.OutlookFormAddinsRegistryKey(true);
			if(addinsRegistryKey != null)
			{
				Utils.DeleteAllValuesForTheRegistryKey(addinsRegistryKey);
				addinsRegistryKey.Close();
			}
			// The same clearing runs for the module key opened with true and with false; each key
			// has its values deleted, then the subkeys given the item type name, and is closed
			// afterwards.
			RegistryKey addinModuleRegistryKey = Utils.OutlookFormAddinModuleRegistryKey(true, addinProgID);
			if(addinModuleRegistryKey != null)
			{
				Utils.DeleteAllValuesForTheRegistryKey(addinModuleRegistryKey);
				Utils.DeleteAllKeysForTheRegistryKey(addinModuleRegistryKey, typeof(OBDELIXOlFormsCollectionItem).Name); 
				addinModuleRegistryKey.Close();
			}
			addinModuleRegistryKey = Utils.OutlookFormAddinModuleRegistryKey(false, addinProgID);
			if(addinModuleRegistryKey != null)
			{
				Utils.DeleteAllValuesForTheRegistryKey(addinModuleRegistryKey);
				Utils.DeleteAllKeysForTheRegistryKey(addinModuleRegistryKey, typeof(OBDELIXOlFormsCollectionItem).Name); 
				addinModuleRegistryKey.Close();
			}
			
			MessageBox.Show("Add-in Express Regions data have been reset.",
				"Add-in Express for Microsoft Office and .NET");
		}
	}
}
