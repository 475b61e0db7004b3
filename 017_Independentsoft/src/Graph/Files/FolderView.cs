/*
 * Parses a folder's view settings from three optional strings. Each string is mapped onto its enum
 * with a case-insensitive Enum.Parse and left at its default when it is null.
 */
using System;

namespace Independentsoft.Graph.Files
{
	public class FolderView
	{
		private readonly SortBy sortBy = SortBy.Default;
		private readonly ViewType viewType = ViewType.Default;
		/// <summary>
		/// This field has no initializer, so an absent "sortOrder" leaves the enum's zero value. By
		/// contrast, sortBy and viewType fall back to their Default members.
		/// </summary>
		private readonly SortOrder sortOrder;

		public SortBy SortBy
		{
			get { return sortBy; }
		}

		public ViewType ViewType
		{
			get { return viewType; }
		}

		public SortOrder SortOrder
		{
			get { return sortOrder; }
		}

		public FolderView()
		{
		}

		internal FolderView(Independentsoft.Json.Parser.JsonObject json)
		{
			string sortByValue = json.GetStringValue("sortBy");
			if (sortByValue != null)
			{
				sortBy = (SortBy)Enum.Parse(typeof(SortBy), sortByValue, true);
			}

			string viewTypeValue = json.GetStringValue("viewType");

			if (viewTypeValue != null)
			{
				viewType = (ViewType)Enum.Parse(typeof(ViewType), viewTypeValue, true);
			}

			string sortOrderValue = json.GetStringValue("sortOrder");
			if (sortOrderValue != null)
			{
				sortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), sortOrderValue, true);
			}
		}
	}
}
