// Stand-in for the solution open in Visual Studio, as its automation model (EnvDTE.DTE) shows it: one project, its classes, and the item wizards that add classes to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using static VisualStudioDesignHost.Dispatch;

namespace VisualStudioDesignHost
{
    public class SolutionClass
    {
        public string FullName;
        public string BaseClass;
        public Dictionary<string, string> Attributes = new Dictionary<string, string>();

        public string Namespace
        {
            get { int dot = FullName.LastIndexOf('.'); return dot < 0 ? "" : FullName.Substring(0, dot); }
        }
    }

    public class Solution
    {
        public const string CSharpProjectKind = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        public string ProjectName = "MyAddin";
        public string ProjectKind = CSharpProjectKind;
        public string DefaultNamespace = "MyAddin";
        public readonly List<SolutionClass> Classes = new List<SolutionClass>();
        /// <summary>Item wizard name to the base class of the class that it adds.</summary>
        public readonly Dictionary<string, string> ItemWizards = new Dictionary<string, string>();
        /// <summary>File names added through the item wizards, in order.</summary>
        public readonly List<string> AddedItems = new List<string>();

        public SolutionClass AddClass(string fullName, string baseClass)
        {
            SolutionClass c = new SolutionClass { FullName = fullName, BaseClass = baseClass };
            Classes.Add(c);
            return c;
        }

        /// <summary>The automation object that Visual Studio would hand to the designers.</summary>
        public DTE CreateDte()
        {
            Project project = Create<Project>(new Type[0],
                M("get_Name", a => ProjectName),
                M("get_Kind", a => ProjectKind),
                M("get_CodeModel", a => CodeModel()));
            ItemOperations operations = Create<ItemOperations>(new Type[0],
                M("AddNewItem", a => AddNewItem((string)a[0], (string)a[1])));
            return Create<DTE>(new Type[0],
                M("get_ActiveSolutionProjects", a => new object[] { project }),
                M("get_ItemOperations", a => operations));
        }

        private ProjectItem AddNewItem(string wizard, string fileName)
        {
            string baseClass;
            if (!ItemWizards.TryGetValue(wizard, out baseClass))
            {
                throw new ArgumentException("No item wizard " + wizard);
            }
            AddClass(DefaultNamespace + "." + Path.GetFileNameWithoutExtension(fileName), baseClass);
            AddedItems.Add(fileName);
            return Create<ProjectItem>(new Type[0], M("get_Name", a => fileName));
        }

        private CodeModel CodeModel()
        {
            List<object> namespaces = Classes.GroupBy(c => c.Namespace).Select(g => (object)Create<CodeNamespace>(new[] { typeof(CodeElement) },
                M("get_Kind", a => vsCMElement.vsCMElementNamespace),
                M("get_FullName", a => g.Key),
                M("get_Members", a => Elements(g.Select(CodeClass).ToList())))).ToList();
            return Create<CodeModel>(new Type[0], M("get_CodeElements", a => Elements(namespaces)));
        }

        private object CodeClass(SolutionClass c)
        {
            return Create<CodeClass>(new[] { typeof(CodeElement) },
                M("get_Kind", a => vsCMElement.vsCMElementClass),
                M("get_FullName", a => c.FullName),
                M("get_Name", a => c.FullName.Substring(c.FullName.LastIndexOf('.') + 1)),
                M("get_IsDerivedFrom", a => IsDerivedFrom(c, (string)a[0])),
                M("get_Attributes", a => Elements(c.Attributes.Select(p => (object)Create<CodeAttribute>(new[] { typeof(CodeElement) },
                    M("get_Name", b => p.Key),
                    M("get_Value", b => p.Value))).ToList())));
        }

        private bool IsDerivedFrom(SolutionClass c, string fullName)
        {
            for (string b = c.BaseClass; b != null; b = Classes.Where(x => x.FullName == b).Select(x => x.BaseClass).FirstOrDefault())
            {
                if (b == fullName)
                {
                    return true;
                }
            }
            return false;
        }

        private static CodeElements Elements(List<object> items)
        {
            return Create<CodeElements>(new Type[0],
                M("get_Count", a => items.Count),
                M("GetEnumerator", a => items.GetEnumerator()),
                M("Item", a => items[Convert.ToInt32(a[0]) - 1]));
        }
    }
}
