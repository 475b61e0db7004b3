using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Run content that places an absolute position tab (w:ptab): its alignment, the base it is
    /// positioned from and its leader.
    /// </summary>
    public class AbsolutePositionTab : IRunContent, IContentElement
    {
        private AbsolutePositionTabAlignment alignment;
        private AbsolutePositionTabPositioningBase relativeTo;
        private AbsolutePositionTabLeader leader;

        public AbsolutePositionTab()
        {
        }

        public AbsolutePositionTab(AbsolutePositionTabAlignment alignment)
        {
            this.alignment = alignment;
        }

        public AbsolutePositionTab(AbsolutePositionTabAlignment alignment, AbsolutePositionTabPositioningBase relativeTo)
        {
            this.alignment = alignment;
            this.relativeTo = relativeTo;
        }

        public AbsolutePositionTab(AbsolutePositionTabAlignment alignment, AbsolutePositionTabPositioningBase relativeTo, AbsolutePositionTabLeader leader)
        {
            this.alignment = alignment;
            this.relativeTo = relativeTo;
            this.leader = leader;
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public AbsolutePositionTab Clone()
        {
            return new AbsolutePositionTab(alignment, relativeTo, leader);
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<w:ptab w:relativeTo=\"" + global::WordEnumConverter.FormatAbsolutePositionTabPositioningBase(relativeTo) + "\" w:alignment=\"" + global::WordEnumConverter.FormatAbsolutePositionTabAlignment(alignment) + "\" w:leader=\"" + global::WordEnumConverter.FormatAbsolutePositionTabLeader(leader) + "\"/>";
        }

        public AbsolutePositionTabAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public AbsolutePositionTabPositioningBase RelativeTo
        {
            get { return relativeTo; }
            set { relativeTo = value; }
        }

        public AbsolutePositionTabLeader Leader
        {
            get { return leader; }
            set { leader = value; }
        }
    }
}
