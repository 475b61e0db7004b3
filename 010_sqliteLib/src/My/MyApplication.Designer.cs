namespace sqliteLib.My
{
    using Microsoft.VisualBasic.ApplicationServices;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyApplication : ApplicationBase
    {
        public MyApplication()
        {
        }
    }
}
