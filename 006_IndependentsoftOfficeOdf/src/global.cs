using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Access;
