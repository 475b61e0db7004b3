namespace Independentsoft.Office.Spreadsheet.Tables
{
   /// <summary>
   /// The totalsRowFormula element of a column. IsArray, written as array="1", and Formula, written as the
   /// element text, appear in the XML produced by ToString.
   /// </summary>
   public class TotalsRowFormula
   {
	  private bool isArray;
	  private string formula;

	  public TotalsRowFormula()
	  {
	  }

	  public TotalsRowFormula Clone()
	  {
		 TotalsRowFormula TotalsRowFormula = new TotalsRowFormula();
		 TotalsRowFormula.isArray = isArray;
		 TotalsRowFormula.formula = formula;
		 return TotalsRowFormula;
	  }

	  public override string ToString()
	  {
		 string xml = "";
		
		 if(isArray)
		 {
			xml +=" array=\"1\"";
		 }

		 if(formula != null && formula.Length > 0)
		 {
			return "<totalsRowFormula" +xml+">" + System.Security.SecurityElement.Escape(formula) + "</totalsRowFormula>";
		 }

		 return "<totalsRowFormula" +xml+"/>";
	  }

	   public bool IsArray
	   {
		  get{return isArray;}
		  set{isArray = value;}
	   }

	   public string Formula
	   {
		  get{return formula;}
		  set{formula=value;}
	   }
   }
}
