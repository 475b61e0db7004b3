namespace sqliteLib.My
{
    using Microsoft.VisualBasic.Devices;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : Computer
    {
        [System.Diagnostics.DebuggerHidden]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer()
        {
        }
    }
}
