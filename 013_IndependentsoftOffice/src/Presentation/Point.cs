/*
 * Abstract base storing an X and Y coordinate as doubles, readable and writable through
 * properties.
 */
namespace Independentsoft.Office.Presentation
{
public abstract class Point
{    
	/// <summary>
	/// Both fields start at -1 until assigned.
	/// </summary>
	internal double x = -1;
    internal double y = -1;	
	
    protected Point()
	{
	}	    
    
	public double X
	{
		get
		{          
			return x;
		}
		set
		{
			x = value;            
        }
    }    
    
	public double Y
	{
		get
		{          
			return y;
		}
		set
		{
			y = value;            
        }
    }              
}
}
