// Stand-in for the add-in module that the forms designer is opened on: a root component whose root designer shows an empty tray.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace VisualStudioDesignHost
{
    [Designer(typeof(ModuleRootDesigner), typeof(IRootDesigner))]
    public class OBDELIXAddinModule : Component
    {
    }

    public class ModuleRootDesigner : ComponentDesigner, IRootDesigner
    {
        private Control view;

        public ViewTechnology[] SupportedTechnologies
        {
            get { return new ViewTechnology[] { ViewTechnology.Default }; }
        }

        public object GetView(ViewTechnology technology)
        {
            if (view == null)
            {
                view = new Panel();
            }
            return view;
        }
    }
}
