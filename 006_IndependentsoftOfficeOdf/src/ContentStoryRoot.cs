using System.Collections;

namespace Independentsoft.Office.Odf
{
	// One content story: the document body, or one of a master page's
	// header/footer variants.
	//
	// The root is held by reference (the Content list or Element the
	// engine holds), never by index or copy.
	internal class ContentStoryRoot
	{
		private IList content;            // for list roots - the Body story
		private IContentElement element;  // for single-element roots - a ChartBody
		private ContentStory story;
		/// <summary>
		/// Compared by reference in AddHeader and AddFooter to keep a shared header or footer from
		/// becoming two roots.
		/// </summary>
		private object owner;

		internal ContentStoryRoot(IList content, ContentStory story, object owner)
		{
			this.content = content;
			this.story = story;
			this.owner = owner;
		}

		internal ContentStoryRoot(IContentElement element, ContentStory story, object owner)
		{
			this.element = element;
			this.story = story;
			this.owner = owner;
		}

		// The root's elements: the Body story, or one of a master page's
		// header/footer variants.
		internal IList Content
		{
			get { return content; }
		}

		// The single content-bearing element a root is built around -
		// currently just a Chart's ChartBody. Null for a root built from
		// Content.
		internal IContentElement Element
		{
			get { return element; }
		}

		internal ContentStory Story
		{
			get { return story; }
		}

		// The object this root was built from - the header/footer variant,
		// or the document itself.
		internal object Owner
		{
			get { return owner; }
		}
	}
}
