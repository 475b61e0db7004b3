using System;
using System.Collections;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Odf
{
	// A fully-resolved position of an IContentElement: the list that holds
	// it, its index in that list, the element itself, and the element that
	// directly owns its text (TextHost).
	internal class ContentLocation
	{
		private IList container;
		private int index;
		private IContentElement element;
		private IContentElement textHost;
		private ContentLocation attributedTextLocation;
		private ContentStory story;
		private ContentStoryRoot root;

		/// <summary>
		/// The index is taken as given and may be -1 when the element has no list home;
		/// GetCurrentIndex recovers the live position later.
		/// </summary>
		internal ContentLocation(IList container, int index, IContentElement element, IContentElement textHost, ContentStory story, ContentStoryRoot root)
		{
			this.container = container;
			this.index = index;
			this.element = element;
			this.textHost = textHost;
			this.story = story;
			this.root = root;
		}

		// The element's current index in its container. The container can
		// change while this location is held, so the captured index is only
		// the fast path: it is used when it still holds the element, and
		// otherwise the container is scanned for the element. Returns -1
		// when there is no container or the element is no longer in it.
		internal int GetCurrentIndex()
		{
			if (container == null)
				return -1;

			// Identity comparison, not Equals: two equal-valued elements in one list must not be
			// confused.
			if (index >= 0 && index < container.Count && container[index] == element)
				return index;

			for (int i = 0; i < container.Count; i++)
			{
				if (container[i] == element)
				{
					// The scan result replaces the cached index, so the next call takes the fast
					// path again.
					index = i;
					return i;
				}
			}

			return -1;
		}

		// The list that holds Element. Null when the element has no list
		// home.
		internal IList Container
		{
			get { return container; }
		}

		/// <summary>
		/// The index as last known, which can be stale; use GetCurrentIndex when the container may
		/// have changed.
		/// </summary>
		internal int Index
		{
			get { return index; }
		}

		internal IContentElement Element
		{
			get { return element; }
		}

		// The element that directly owns this location's element's text:
		// the innermost Paragraph or Heading containing it, or Element
		// itself when Element is one. Null for elements outside any text
		// host.
		internal IContentElement TextHost
		{
			get { return textHost; }
		}

		// The nearest enclosing AttributedText location inside the current
		// text host, or null when this location is not inside one.
		internal ContentLocation AttributedTextLocation
		{
			get { return attributedTextLocation; }
			set { attributedTextLocation = value; }
		}

		/// <summary>
		/// The kind of story the element sits in; notes, annotations, text boxes and shapes
		/// override the root's story for everything below them.
		/// </summary>
		internal ContentStory Story
		{
			get { return story; }
		}

		// The story root this location's element belongs to.
		internal ContentStoryRoot Root
		{
			get { return root; }
		}
	}
}
