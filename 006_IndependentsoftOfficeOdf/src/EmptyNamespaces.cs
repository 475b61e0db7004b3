// Namespaces that files of the first commit name in using directives.
namespace Independentsoft.Office.Odf.Schema { }
namespace Independentsoft.Office.Odf.Enums { }
namespace Independentsoft.Office.Odf.Tracking { }
namespace Independentsoft.Office.Odf.Access { }
