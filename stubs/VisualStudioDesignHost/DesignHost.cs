// Stand-in for Visual Studio's forms designer: a DesignSurface opened on the add-in module, with the naming service that the IDE adds, and the toolbox's way of placing a component.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace VisualStudioDesignHost
{
    public class DesignHost : IDisposable
    {
        public readonly DesignSurface Surface;
        public readonly IDesignerHost Host;

        public DesignHost() : this(typeof(OBDELIXAddinModule))
        {
        }

        /// <summary>Opens the designer on a root component of the given type.</summary>
        public DesignHost(Type rootType)
        {
            ServiceContainer ide = new ServiceContainer();
            ide.AddService(typeof(INameCreationService), new NameCreation());
            Surface = new DesignSurface(ide);
            Surface.BeginLoad(rootType);
            Host = (IDesignerHost)Surface.GetService(typeof(IDesignerHost));
        }

        /// <summary>Drops a component of the given type from the toolbox onto the module.</summary>
        public T Place<T>() where T : IComponent
        {
            return (T)new ToolboxItem(typeof(T)).CreateComponents(Host, new Hashtable())[0];
        }

        /// <summary>
        /// Runs a designer verb as its context-menu entry does; a message box that it shows is
        /// answered with OK, and its caption is returned (null if none was shown).
        /// </summary>
        public string RunVerb(IComponent component, string verbText)
        {
            string caption = null;
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += delegate
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        caption = form.Text;
                        form.DialogResult = System.Windows.Forms.DialogResult.OK;
                        form.Close();
                        return;
                    }
                }
            };
            user.Start();
            try
            {
                foreach (DesignerVerb verb in Host.GetDesigner(component).Verbs)
                {
                    if (verb.Text == verbText)
                    {
                        verb.Invoke();
                        return caption;
                    }
                }
                throw new ArgumentException("No verb " + verbText);
            }
            finally
            {
                user.Dispose();
            }
        }

        /// <summary>
        /// The code that the IDE's code loader writes into InitializeComponent for one component,
        /// through the component's CodeDom serializer, as C#.
        /// </summary>
        public string GenerateCode(IComponent component)
        {
            DesignerSerializationManager manager = new DesignerSerializationManager(Surface);
            // The loader hands in the stock CodeDom serializers; Mono keeps their provider internal.
            Type provider = typeof(CodeDomSerializer).Assembly.GetType("System.ComponentModel.Design.Serialization.CodeDomSerializationProvider");
            if (provider != null)
            {
                ((IDesignerSerializationManager)manager).AddSerializationProvider((IDesignerSerializationProvider)Activator.CreateInstance(provider, true));
            }
            StringWriter code = new StringWriter();
            using (manager.CreateSession())
            {
                IDesignerSerializationManager session = manager;
                session.Context.Push(new RootContext(new CodeThisReferenceExpression(), Host.RootComponent));
                CodeDomSerializer serializer = (CodeDomSerializer)session.GetSerializer(component.GetType(), typeof(CodeDomSerializer));
                CodeStatementCollection statements = (CodeStatementCollection)serializer.Serialize(session, component);
                CSharpCodeProvider csharp = new CSharpCodeProvider();
                foreach (CodeStatement statement in statements)
                {
                    csharp.GenerateCodeFromStatement(statement, code, new CodeGeneratorOptions());
                }
            }
            return code.ToString();
        }

        public void Dispose()
        {
            Surface.Dispose();
        }

        private class NameCreation : INameCreationService
        {
            public string CreateName(IContainer container, Type dataType)
            {
                string stem = char.ToLowerInvariant(dataType.Name[0]) + dataType.Name.Substring(1);
                for (int i = 1; ; i++)
                {
                    if (container == null || container.Components[stem + i] == null)
                    {
                        return stem + i;
                    }
                }
            }

            public bool IsValidName(string name)
            {
                return !string.IsNullOrEmpty(name);
            }

            public void ValidateName(string name)
            {
                if (!IsValidName(name))
                {
                    throw new ArgumentException("Invalid name: " + name);
                }
            }
        }
    }
}
