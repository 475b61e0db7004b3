/*
 * Turns a field-code string into a typed Field object by matching its first word against a fixed
 * set of keywords, and gives every field shared clone and content-element behavior. Parse is the
 * public entry point and only forwards to ParseField. Each subclass supplies CloneField, which the
 * explicit IRunContent.Clone calls.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Fields
{
    public abstract class Field : IRunContent, IContentElement
    {
        internal abstract Field CloneField();
        /// <summary>
        /// Explicit interface implementation, so IRunContent callers get a copy through the
        /// subclass's CloneField without Field exposing a public Clone.
        /// </summary>
        IRunContent IRunContent.Clone()
        {
            return CloneField();
        }

        /// <summary>
        /// Returns a new empty list on each call, so callers can add to it without affecting the
        /// field.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public static Field Parse(string codes)
        {
            return ParseField(codes);
        }

        internal static Field ParseField(string codes)
        {
            // Null and empty codes give null, the same result as an unknown keyword.
            if (codes == null)
            {
                return null;
            }

            if (codes.Length <= 0)
            {
                return null;
            }

            // Trimming first matters: Split with an empty separator array splits on whitespace,
            // and leading spaces would otherwise make the first token an empty string.
            codes = codes.Trim();

            // The keyword is upper-cased, so matching ignores case; for example, mergefield
            // Customer \* MERGEFORMAT yields MERGEFIELD and a MergeField built from the whole
            // trimmed string.
            string field = codes.Split(new char[0])[0].ToUpper();

            if (field == "AUTHOR")
            {
                return new Author(codes);
            }
            else if (field == "USERNAME")
            {
                return new Username(codes);
            }
            else if (field == "USERINITIALS")
            {
                return new UserInitials(codes);
            }
            else if (field == "USERADDRESS")
            {
                return new UserAddress(codes);
            }
            else if (field == "TITLE")
            {
                return new Title(codes);
            }
            else if (field == "TIME")
            {
                return new Time(codes);
            }
            else if (field == "TEMPLATE")
            {
                return new Template(codes);
            }
            else if (field == "SUBJECT")
            {
                return new Subject(codes);
            }
            else if (field == "SAVEDATE")
            {
                return new SaveDate(codes);
            }
            else if (field == "REVNUM")
            {
                // REVNUM and the other keywords whose types are built without arguments ignore any
                // text after the keyword.
                return new RevisionNumber();
            }
            else if (field == "PAGE")
            {
                return new Page();
            }
            else if (field == "PAGEREF")
            {
                return new PageReference(codes);
            }
            else if (field == "PRIVATE")
            {
                return new Private();
            }
            else if (field == "PRINTDATE")
            {
                return new PrintDate(codes);
            }
            else if (field == "NEXT")
            {
                return new Next();
            }
            else if (field == "NUMPAGES")
            {
                return new NumberOfPages();
            }
            else if (field == "LASTSAVEDBY")
            {
                return new LastSavedBy(codes);
            }
            else if (field == "CREATEDATE")
            {
                return new CreateDate(codes);
            }
            else if (field == "DATE")
            {
                return new Date(codes);
            }
            else if (field == "COMMENTS")
            {
                return new Comments(codes);
            }
            else if (field == "KEYWORDS")
            {
                return new Keywords(codes);
            }
            else if (field == "DOCVARIABLE")
            {
                return new DocVariable(codes);
            }
            else if (field == "MERGEFIELD")
            {
                return new MergeField(codes);
            }
            else if (field == "FILLIN")
            {
                return new FillIn(codes);
            }
            else if (field == "TOC")
            {
                return new TableOfContents(codes);
            }
            else if (field == "TC")
            {
                // Matching compares the whole token, so TC and TOC cannot be confused.
                return new TableOfContentsEntry(codes);
            }
            else if (field == "FORMTEXT")
            {
                return new FormText();
            }
            else if (field == "FORMCHECKBOX")
            {
                return new FormCheckBox();
            }
            else if (field == "FORMDROPDOWN")
            {
                return new FormDropDownList();
            }

            // A keyword not listed here returns null instead of throwing.
            return null;
        }
    }
}
