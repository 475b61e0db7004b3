/*
 * Holds the settings of an ODF alphabetical index source element, reading them from XML and
 * writing them back as markup. The internal constructor hands a reader positioned on the start tag
 * to Parse. Parse pulls the attributes first, then walks forward collecting one optional title
 * template and any number of entry templates until it reaches the element's end. Most boolean
 * options are paired with a Specified flag, which is set when the attribute was present or when
 * the public setter runs; ToString emits only flagged booleans and non-null strings. Clone builds
 * an independent copy whose templates are themselves cloned.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Each optional boolean is stored as a value plus a Specified flag, because writing must tell
	/// a false value apart from an absent attribute; strings use null to mean absent instead.
	/// </summary>
	public class AlphabeticalIndexSource
	{
		/// <summary>
		/// Single optional title template; null when the source had none, in which case ToString
		/// and Clone skip it.
		/// </summary>
		private IndexTitleTemplate indexTitleTemplate;
		private bool ignoreCase;
		private bool ignoreCaseSpecified;
		private string mainEntryStyle;
		private bool hasAlphabeticalSeparators;
		private bool hasAlphabeticalSeparatorsSpecified;
		private bool combineEntries;
		private bool combineEntriesSpecified;
		private bool combineEntriesWithDash;
		private bool combineEntriesWithDashSpecified;
		private bool combineEntriesWithPp;
		private bool combineEntriesWithPpSpecified;
		private bool useKeysAsEntries;
		private bool useKeysAsEntriesSpecified;
		private bool capitalizeEntries;
		private bool capitalizeEntriesSpecified;
		private bool isCommaSeparated;
		private bool isCommaSeparatedSpecified;
		private string language;      
		private string country;
		private string script;
		private string languageTag;
		private string sortAlgorithm;
		/// <summary>
		/// Has no Specified flag: ToString treats IndexScope.None as unset, so that value is never
		/// written as an attribute.
		/// </summary>
		private IndexScope indexScope;
		private bool isRelativeTabStopPosition;
		private bool isRelativeTabStopPositionSpecified;
        /// <summary>
        /// Initialized here so both constructors start with an empty, non-null list; EntryTemplates
        /// exposes this same instance, so callers edit it in place.
        /// </summary>
        private IList<AlphabeticalIndexEntryTemplate> entryTemplates = new List<AlphabeticalIndexEntryTemplate>();

        /// <summary>
        /// Expects the reader positioned on the alphabetical-index-source start tag; Parse stops on
        /// that element's end tag, or on the start tag itself when the element is empty.
        /// </summary>
        internal AlphabeticalIndexSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

	    /// <summary>
	    /// Creates a source with every flag unset, no title template and no entry templates, for
	    /// building markup from code.
	    /// </summary>
	    public AlphabeticalIndexSource()
	    {
	    }
        
        /// <summary>
        /// Attributes must be read first, while the reader still sits on the start tag, because
        /// GetAttribute reads from the current node and the loop below moves the reader away.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
	        const string localName = "alphabetical-index-source";
	        const string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

	        string ignoreCaseString = reader.XmlReader.GetAttribute("ignore-case", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // For each boolean option, a missing or empty attribute leaves both the value and its
            // Specified flag false, so nothing is written back for it; only non-empty text goes
            // through Util.ParseBoolean.
            if(ignoreCaseString != null && ignoreCaseString.Length > 0)
            {
                ignoreCase = Util.ParseBoolean(ignoreCaseString);
                ignoreCaseSpecified = true;
            }
            
            // String attributes are stored as returned: null when absent, so ToString skips them,
            // but an empty attribute stays an empty string and is written back with an empty
            // value.
            mainEntryStyle = reader.XmlReader.GetAttribute("main-entry-style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
           
            string hasAlphabeticalSeparatorsString = reader.XmlReader.GetAttribute("alphabetical-separators", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if(hasAlphabeticalSeparatorsString != null && hasAlphabeticalSeparatorsString.Length > 0)
            {
                hasAlphabeticalSeparators = Util.ParseBoolean(hasAlphabeticalSeparatorsString);
                hasAlphabeticalSeparatorsSpecified = true;
            }

            string combineEntriesString = reader.XmlReader.GetAttribute("combine-entries", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if(combineEntriesString != null && combineEntriesString.Length > 0)
            {
                combineEntries = Util.ParseBoolean(combineEntriesString);
                combineEntriesSpecified = true;
            }

            string combineEntriesWithDashString = reader.XmlReader.GetAttribute("combine-entries-with-dash", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if(combineEntriesWithDashString != null && combineEntriesWithDashString.Length > 0)
            {
                combineEntriesWithDash = Util.ParseBoolean(combineEntriesWithDashString);
                combineEntriesWithDashSpecified = true;
            }

            string combineEntriesWithPpString = reader.XmlReader.GetAttribute("combine-entries-with-pp", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if(combineEntriesWithPpString != null && combineEntriesWithPpString.Length > 0)
            {
                combineEntriesWithPp = Util.ParseBoolean(combineEntriesWithPpString);
                combineEntriesWithPpSpecified = true;
            }

            string useKeysAsEntriesString = reader.XmlReader.GetAttribute("use-keys-as-entries", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if(useKeysAsEntriesString != null && useKeysAsEntriesString.Length > 0)
            {
                useKeysAsEntries = Util.ParseBoolean(useKeysAsEntriesString);
                useKeysAsEntriesSpecified = true;
            }

            string capitalizeEntriesString = reader.XmlReader.GetAttribute("capitalize-entries", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if(capitalizeEntriesString != null && capitalizeEntriesString.Length > 0)
            {
                capitalizeEntries = Util.ParseBoolean(capitalizeEntriesString);
                capitalizeEntriesSpecified = true;
            }

            string isCommaSeparatedString = reader.XmlReader.GetAttribute("comma-separated", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if(isCommaSeparatedString != null && isCommaSeparatedString.Length > 0)
            {
                isCommaSeparated = Util.ParseBoolean(isCommaSeparatedString);
                isCommaSeparatedSpecified = true;
            }

            // Language, country and script come from the fo namespace and the language tag from
            // the style namespace, which is why ToString writes them with fo: and style: prefixes
            // rather than text:.
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            script = reader.XmlReader.GetAttribute("script", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            languageTag = reader.XmlReader.GetAttribute("rfc-language-tag", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");            
            sortAlgorithm = reader.XmlReader.GetAttribute("sort-algorithm", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            
            // The scope is parsed only when text is present; otherwise the field keeps its current
            // value.
            string indexScopeString = reader.XmlReader.GetAttribute("index-scope", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if(indexScopeString != null && indexScopeString.Length > 0)
            {
                indexScope = EnumUtil.ParseIndexScope(indexScopeString);
            }


            string isRelativeTabStopPositionString = reader.XmlReader.GetAttribute("relative-tab-stop-position", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (isRelativeTabStopPositionString != null && isRelativeTabStopPositionString.Length > 0)
            {
                isRelativeTabStopPosition = Util.ParseBoolean(isRelativeTabStopPositionString);
                isRelativeTabStopPositionSpecified = true;
            }


            // The first pass inspects the start tag itself, which matches neither child name; for
            // an empty element the end test below then succeeds at once and the loop exits without
            // reading further.
            while (true)
            {
                // A second index-title-template replaces the first, because only one reference is
                // kept.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title-template" && reader.XmlReader.NamespaceURI == ns)
                {
                    indexTitleTemplate = new IndexTitleTemplate(reader);
                }
		        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index-entry-template" && reader.XmlReader.NamespaceURI == ns)
		        {
			        // Entry templates are appended in document order, which ToString preserves
			        // when writing them back.
			        AlphabeticalIndexEntryTemplate alphabeticalIndexSourceTemplate = new AlphabeticalIndexEntryTemplate(reader);
                    entryTemplates.Add(alphabeticalIndexSourceTemplate);
		        }

		        // The end test runs after a child has been handled, so the position the child
		        // constructor leaves the reader in is checked before the next Read; both the
		        // closing tag and an empty start tag count as the end.
		        if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
		        {
			        break;
		        }

		        // Advances one node; anything that is neither a known child nor the closing tag,
		        // such as whitespace or unknown elements, is passed over and not kept.
		        reader.XmlReader.Read();
	        }
        }

        /// <summary>
        /// Deep copy: each entry template and the title template are cloned, so editing the copy's
        /// list or templates does not touch this instance, while strings and value fields are
        /// assigned directly.
        /// </summary>
        public AlphabeticalIndexSource Clone()
        {
	        AlphabeticalIndexSource copy = new AlphabeticalIndexSource();

	        foreach (AlphabeticalIndexEntryTemplate entryTemplate in entryTemplates)
	        {
		        copy.entryTemplates.Add(entryTemplate.Clone());
	        }

	        if (indexTitleTemplate != null)
	        {
		        copy.indexTitleTemplate = indexTitleTemplate.Clone();
	        }

	        // Each value is copied together with its Specified flag, so the copy writes exactly
	        // the same attributes as the original.
	        copy.ignoreCase = ignoreCase;
	        copy.ignoreCaseSpecified = ignoreCaseSpecified;
	        copy.mainEntryStyle = mainEntryStyle;
	        copy.hasAlphabeticalSeparators = hasAlphabeticalSeparators;
	        copy.hasAlphabeticalSeparatorsSpecified = hasAlphabeticalSeparatorsSpecified;
	        copy.combineEntries = combineEntries;
	        copy.combineEntriesSpecified = combineEntriesSpecified;
	        copy.combineEntriesWithDash = combineEntriesWithDash;
	        copy.combineEntriesWithDashSpecified = combineEntriesWithDashSpecified;
	        copy.combineEntriesWithPp = combineEntriesWithPp;
	        copy.combineEntriesWithPpSpecified = combineEntriesWithPpSpecified;
	        copy.useKeysAsEntries = useKeysAsEntries;
	        copy.useKeysAsEntriesSpecified = useKeysAsEntriesSpecified;
	        copy.capitalizeEntries = capitalizeEntries;
	        copy.capitalizeEntriesSpecified = capitalizeEntriesSpecified;
	        copy.isCommaSeparated = isCommaSeparated;
	        copy.isCommaSeparatedSpecified = isCommaSeparatedSpecified;
	        copy.language = language;
	        copy.country = country;
	        copy.script = script;
	        copy.languageTag = languageTag;
	        copy.sortAlgorithm = sortAlgorithm;
	        copy.indexScope = indexScope;
	        copy.isRelativeTabStopPosition = isRelativeTabStopPosition;
	        copy.isRelativeTabStopPositionSpecified = isRelativeTabStopPositionSpecified;

	        return copy;
        }

        /// <summary>
        /// Builds the element by string concatenation in a fixed attribute order, independent of
        /// the order in the source XML. Example: a new instance with only IgnoreCase set to true
        /// produces a start tag carrying the single attribute text:ignore-case="true", followed
        /// directly by the closing tag.
        /// </summary>
        public override string ToString()
		{
			string attributes = "";

            // Booleans are written only when their Specified flag is set, and always as the
            // literal words true or false.
            if (ignoreCaseSpecified)
            {
                attributes += " text:ignore-case=\"" + (ignoreCase ? "true" : "false") + "\"";
            }

			// String values pass through Util.EncodeEscapeCharacters before being placed inside
			// double quotes.
			if(mainEntryStyle != null)
			{
                attributes += " text:main-entry-style-name=\"" + Util.EncodeEscapeCharacters(mainEntryStyle) + "\"";
			}

		    if (hasAlphabeticalSeparatorsSpecified)
		    {
                attributes += " text:alphabetical-separators=\"" + (hasAlphabeticalSeparators ? "true" : "false") + "\"";
		    }

            if (combineEntriesSpecified)
            {
                attributes += " text:combine-entries=\"" + (combineEntries ? "true" : "false") + "\"";
            }

            if (combineEntriesWithDashSpecified)
            {
                attributes += " text:combine-entries-with-dash=\"" + (combineEntriesWithDash ? "true" : "false") + "\"";
            }

            if (combineEntriesWithPpSpecified)
            {
                attributes += " text:combine-entries-with-pp=\"" + (combineEntriesWithPp ? "true" : "false") + "\"";
            }

            if (useKeysAsEntriesSpecified)
            {
                attributes += " text:use-keys-as-entries=\"" + (useKeysAsEntries ? "true" : "false") + "\"";
            }

            if (capitalizeEntriesSpecified)
            {
                attributes += " text:capitalize-entries=\"" + (capitalizeEntries ? "true" : "false") + "\"";
            }

            if (isCommaSeparatedSpecified)
            {
                attributes += " text:comma-separated=\"" + (isCommaSeparated ? "true" : "false") + "\"";

            }

			if(language != null)
			{
                attributes += " fo:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
			}

			if(country != null)
			{
                attributes += " fo:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
			}

			if(script != null)
			{
                attributes += " fo:script=\"" + Util.EncodeEscapeCharacters(script) + "\"";
			}

			if(languageTag != null)
			{
                attributes += " style:rfc-language-tag=\"" + Util.EncodeEscapeCharacters(languageTag) + "\"";
			}

			if(sortAlgorithm != null)
			{
                attributes += " text:sort-algorithm=\"" + Util.EncodeEscapeCharacters(sortAlgorithm) + "\"";
			}

			// EnumUtil.ParseIndexScope is used here in the enum-to-text direction, the reverse of
			// the call in Parse.
			if(indexScope != IndexScope.None)
			{
				attributes += " text:index-scope=\"" + EnumUtil.ParseIndexScope(indexScope) + "\"";
			}

		    if (isRelativeTabStopPositionSpecified)
		    {
                attributes += " text:relative-tab-stop-position=\"" + (isRelativeTabStopPosition ? "true" : "false") + "\"";
                
		    }
                        
            // The element is always written with separate start and end tags, even when it has no
            // children.
            string value = "<text:alphabetical-index-source" + attributes + ">";

			// Children follow the order Parse accepts them in: the title template first, then the
			// entry templates by list position.
			if(indexTitleTemplate != null)
			{
				value +=indexTitleTemplate.ToString(); 
			}

			for(int i =0; i < entryTemplates.Count; i++)
			{
				value += entryTemplates[i].ToString(); 
			}

            value += "</text:alphabetical-index-source>";

			return value;
		}

        /// <summary>
        /// Read-only property, but the returned list is the live collection, so adding or removing
        /// templates through it changes what ToString and Clone see.
        /// </summary>
        public IList<AlphabeticalIndexEntryTemplate> EntryTemplates
        {
            get { return entryTemplates; }
        }

	    /// <summary>
	    /// Setting null removes the title template from the output.
	    /// </summary>
	    public IndexTitleTemplate IndexTitleTemplate
	    {
		    get { return indexTitleTemplate; }
		    set { indexTitleTemplate = value; }
	    }

	    /// <summary>
	    /// The setter also marks the option as specified, so assigning even false causes
	    /// text:ignore-case="false" to be written.
	    /// </summary>
	    public bool IgnoreCase
	    {
		    get { return ignoreCase; }
		    set
		    {
			    ignoreCase = value;
			    ignoreCaseSpecified = true;
		    }
	    }

	    /// <summary>
	    /// Set this to false to drop the attribute from output while keeping the stored value;
	    /// setting it to true without assigning IgnoreCase writes whatever value is currently
	    /// stored.
	    /// </summary>
	    public bool IgnoreCaseSpecified
	    {
		    get { return ignoreCaseSpecified; }
		    set { ignoreCaseSpecified = value; }
	    }

	    public string MainEntryStyle
	    {
		    get { return mainEntryStyle; }
		    set { mainEntryStyle = value; }
	    }

	    /// <summary>
	    /// Same pairing as IgnoreCase: assigning the value marks it specified.
	    /// </summary>
	    public bool HasAlphabeticalSeparators
	    {
		    get { return hasAlphabeticalSeparators; }
		    set
		    {
			    hasAlphabeticalSeparators = value;
			    hasAlphabeticalSeparatorsSpecified = true;
		    }
	    }

	    public bool HasAlphabeticalSeparatorsSpecified
	    {
		    get { return hasAlphabeticalSeparatorsSpecified; }
		    set { hasAlphabeticalSeparatorsSpecified = value; }
	    }

	    public bool CombineEntries
	    {
		    get { return combineEntries; }
		    set
		    {
			    combineEntries = value;
			    combineEntriesSpecified = true;
		    }
	    }

	    public bool CombineEntriesSpecified
	    {
		    get { return combineEntriesSpecified; }
		    set { combineEntriesSpecified = value; }
	    }

	    public bool CombineEntriesWithDash
	    {
		    get { return combineEntriesWithDash; }
		    set
		    {
			    combineEntriesWithDash = value;
			    combineEntriesWithDashSpecified = true;
		    }
	    }

	    public bool CombineEntriesWithDashSpecified
	    {
		    get { return combineEntriesWithDashSpecified; }
		    set { combineEntriesWithDashSpecified = value; }
	    }

	    /// <summary>
	    /// Assigning this marks it specified, so text:combine-entries-with-pp is written from then
	    /// on unless the Specified flag is cleared.
	    /// </summary>
	    public bool CombineEntriesWithPp
	    {
		    get { return combineEntriesWithPp; }
		    set
		    {
			    combineEntriesWithPp = value;
			    combineEntriesWithPpSpecified = true;
		    }
	    }

	    public bool CombineEntriesWithPpSpecified
	    {
		    get { return combineEntriesWithPpSpecified; }
		    set { combineEntriesWithPpSpecified = value; }
	    }

	    public bool UseKeysAsEntries
	    {
		    get { return useKeysAsEntries; }
		    set
		    {
			    useKeysAsEntries = value;
			    useKeysAsEntriesSpecified = true;
		    }
	    }

	    public bool UseKeysAsEntriesSpecified
	    {
		    get { return useKeysAsEntriesSpecified; }
		    set { useKeysAsEntriesSpecified = value; }
	    }

	    public bool CapitalizeEntries
	    {
		    get { return capitalizeEntries; }
		    set
		    {
			    capitalizeEntries = value;
			    capitalizeEntriesSpecified = true;
		    }
	    }

	    public bool CapitalizeEntriesSpecified
	    {
		    get { return capitalizeEntriesSpecified; }
		    set { capitalizeEntriesSpecified = value; }
	    }

	    public bool IsCommaSeparated
	    {
		    get { return isCommaSeparated; }
		    set
		    {
			    isCommaSeparated = value;
			    isCommaSeparatedSpecified = true;
		    }
	    }

	    public bool IsCommaSeparatedSpecified
	    {
		    get { return isCommaSeparatedSpecified; }
		    set { isCommaSeparatedSpecified = value; }
	    }

	    /// <summary>
	    /// Strings have no Specified flag: assigning null removes the attribute, while any other
	    /// value, including an empty string, is written.
	    /// </summary>
	    public string Language
	    {
		    get { return language; }
		    set { language = value; }
	    }

	    public string Country
	    {
		    get { return country; }
		    set { country = value; }
	    }

	    public string Script
	    {
		    get { return script; }
		    set { script = value; }
	    }

	    public string LanguageTag
	    {
		    get { return languageTag; }
		    set { languageTag = value; }
	    }

	    public string SortAlgorithm
	    {
		    get { return sortAlgorithm; }
		    set { sortAlgorithm = value; }
	    }

	    /// <summary>
	    /// Assign IndexScope.None to stop text:index-scope from being written.
	    /// </summary>
	    public IndexScope IndexScope
	    {
		    get { return indexScope; }
		    set { indexScope = value; }
	    }

	    public bool IsRelativeTabStopPosition
	    {
		    get { return isRelativeTabStopPosition; }
		    set
		    {
			    isRelativeTabStopPosition = value;
			    isRelativeTabStopPositionSpecified = true;
		    }
	    }

	    /// <summary>
	    /// Clearing this flag suppresses text:relative-tab-stop-position on output even when
	    /// IsRelativeTabStopPosition holds true.
	    /// </summary>
	    public bool IsRelativeTabStopPositionSpecified
	    {
		    get { return isRelativeTabStopPositionSpecified; }
		    set { isRelativeTabStopPositionSpecified = value; }
	    }
    }
}
