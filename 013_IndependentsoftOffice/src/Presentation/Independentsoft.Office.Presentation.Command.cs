/*
 * Represents a p:cmd animation time node made of a command string, a command type and an optional
 * common behaviour child. Parsing reads both attributes from the start element, then scans to the
 * closing cmd tag and builds a CommonBehavior from any p:cBhvr child. ToString writes the same
 * pieces back, and Clone deep-copies the behaviour while copying the two scalar values.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    public class Command : TimeNode
    {
        private CommonBehavior commonBehavior = null;
        private string commandVal = null;
        private CommandType commandType = CommandType.None;

        public Command()
        {
        }

        internal Command(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            string elementName = "cmd";

            // Both attributes are taken from the current node, so the reader must be on the cmd
            // start element when the constructor runs.
            string commandVal = xmlReader.XmlReader.GetAttribute("cmd");
            string commandType = xmlReader.XmlReader.GetAttribute("type");

            // The cmd attribute is stored as read. An absent attribute leaves it null and ToString
            // then omits it, while an empty one is kept and written back as cmd="".
            this.commandVal = commandVal;
               
            // The type is converted only when it is non-empty; otherwise it stays None and no type
            // attribute is written back.
            if(commandType != null && commandType.Length > 0)
            {
                this.commandType = global::PresentationEnumConverter.ParseCommandType(commandType);
            }
               
            while(!(xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == Namespace.P && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                if(xmlReader.XmlReader.LocalName == "cBhvr" && xmlReader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if(xmlReader.XmlReader.IsStartElement())
                    {                    
                        commonBehavior = new CommonBehavior(xmlReader);                            
                    }
                }

                xmlReader.XmlReader.Read();
            }
        }

        public Command Clone()
        {
            Command command = new Command();
            
            if(this.commonBehavior != null)
            {
                command.commonBehavior = this.commonBehavior.Clone();
            }

            command.commandVal = commandVal;
              
            command.commandType = commandType;
               
            return command;
        }

        public override TimeNode CloneTimeNode()
        {
            return Clone();
        }

        public override string ToString()
        {
            string analyzedAttributes = "";

            // The type attribute is written before cmd. The command text goes through
            // Util.EncodeEscapeCharacters before it is placed inside the quotes, while the type
            // text comes from the enum formatter.
            if(commandType != CommandType.None)
            {
                analyzedAttributes = analyzedAttributes + " type=" + "\"" + global::PresentationEnumConverter.FormatCommandType(commandType) + "\"";
            }
                
            if(commandVal != null)
            {
                analyzedAttributes = analyzedAttributes + " cmd=" + "\"" + Util.EncodeEscapeCharacters(commandVal) + "\"";
            }

            string outString = "<p:cmd" + analyzedAttributes + ">";
                
            if(commonBehavior != null)
            {
                outString += commonBehavior.ToString();
            }
                
            outString += "</p:cmd>";          

            return outString;          
        
        }
        public CommonBehavior CommonBehavior
        {
            set{commonBehavior = value;}
            get { return commonBehavior;}
        }


        public string Value
        {
            set{commandVal= value;}
            get {return commandVal;}
        }


        public CommandType Type
        {
            set{commandType = value;}
            get {return commandType;}
        }
    }
}
