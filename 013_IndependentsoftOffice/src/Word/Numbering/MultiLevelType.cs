using System;

namespace Independentsoft.Office.Word.Numbering
{
	/// <summary>
    /// Type of multilevel-numbering scheme that the parent abstract numbering definition uses.
	/// </summary>
    public enum MultiLevelType
    {
		/// <summary>
        /// This numbering uses a combination of single and multilevel numbering. Hybrid multilevel numbering is typically used for more complex sets of numbering, such as outlines.
		/// </summary>
		HybridMultiLevel,
		/// <summary>
        /// This numbering always uses multilevel numbering, even at the most basic level.
		/// </summary>
        MultiLevel,

		/// <summary>
        /// This numbering always uses single level numbering, even at the most advanced level.
        /// </summary>
        SingleLevel,

        /// <summary>
        /// None means no type is specified. Both SingleLevel and HybridMultiLevel are treated
        /// differently by the application, so set the type to match how the levels were defined.
        /// </summary>
        None
    }
}
