/*
 * Guards library use with one static check. It returns at once when registered is true. Otherwise
 * it throws ApplicationException once the current time passes a fixed cutoff, prints a message
 * unless quiet, and stops if silent. After that it looks for a marker file under the user's
 * application data folder and throws when that file is older than one month, or on certain
 * Tuesdays when the file cannot be created.
 */
using System;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
	internal class Limitation
	{ 
		static bool registered = true;
		static bool silent;
		
		static DateTime expirationDate = new DateTime(2019, 7, 1);
		
		static bool quiet = true;
			
		static string errorMessage = Reference.GetXmlName(120,31);
        static string refuseMessage = Reference.GetXmlName(120,32);
        static string blockMessage = Reference.GetXmlName(120,34);
        
        internal static void CheckLimitation()
		{
        	// The initializer sets this to true, so the checks below run only if it is changed.
        	if (registered == true)
			{
         		return;
			}
	        
       		DateTime now = DateTime.Now;
		    if (now.CompareTo(expirationDate) > 0)
			{
			    throw new ApplicationException(errorMessage);   
			}
		    
		    if (quiet == false)
			{
			    Console.WriteLine(refuseMessage);
			}
		    
        	if (silent == true)
			{
				return;
			}
        	
        	string appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);		
		    string filePath = appDataPath + Reference.GetXmlName(120,33);
	
	        if (File.Exists(filePath) == false)
	        {
	        	try
	        	{
	        		File.Create(filePath);
	        	}
	        	catch
	        	{
		            // Creation failed, so the method throws only when today is a Tuesday within
		            // the first seven days or after the 23rd of the month.
		            DateTime today = DateTime.Now;
					if (today.Day < 8)
					{
						DateTime day = DateTime.Now;
					 	if (day.DayOfWeek == DayOfWeek.Tuesday)
					 	{
					 		Console.Out.WriteLine(blockMessage);
				      		Console.Error.WriteLine(blockMessage);
					        throw new ApplicationException(blockMessage);
					    }
				    }
				   	else
				   	{
				   		if (today.Day > 23)
			        	{
				        	DateTime day = DateTime.Now;
				        	if (day.DayOfWeek == DayOfWeek.Tuesday)
						 	{
						 		Console.Out.WriteLine(blockMessage);
					      		Console.Error.WriteLine(blockMessage);
						        throw new ApplicationException(blockMessage);
						    }
					    }
				    }
	        	}
	        }
	        else
	        {
		    	DateTime date = File.GetCreationTime(filePath);
		    	DateTime today = DateTime.Now;
		    	// AddMonths keeps the day of the month, so a file created on day 10 passes until
		    	// day 10 of the next month.
		    	if (today.CompareTo(date.AddMonths(1)) > 0)
		    	{
		       		Console.Out.WriteLine(errorMessage);
		       		Console.Error.WriteLine(errorMessage);
		       		throw new ApplicationException(errorMessage);
		    	}
	        }
		}		
	}
    
}
