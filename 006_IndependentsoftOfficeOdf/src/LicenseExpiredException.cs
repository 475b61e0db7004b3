/*
 * Exception raised once the evaluation period has run out.
 */
using System;

namespace Independentsoft.Office.Odf
{
	public class LicenseExpiredException : Exception
   {
      internal LicenseExpiredException(string message)
         : base(message)
      {
      }      
    }
}
