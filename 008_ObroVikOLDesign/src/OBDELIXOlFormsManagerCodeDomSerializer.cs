/*
 * Customizes the designer code generated for the forms manager and its collection items. Both
 * serializers pass the work to the serializer registered for the component's base type and then
 * adjust the statement collection it returns. The manager gets an extra SetOwner(this) call
 * appended, and an item has its ItemID assignment moved to the end. Deserializing goes straight to
 * the base-type serializer with no changes.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;

namespace ObroVik.OL.Design
{
	/// <summary>
	/// Serializer for the forms manager; the SetOwner call it adds comes after every statement the
	/// base serializer produced.
	/// </summary>
	public class OBDELIXOlFormsManagerCodeDomSerializer : CodeDomSerializer
	{
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			Type t = typeof(OBDELIXOlFormsManager);
			// Delegates to the serializer registered for the manager's base type, so the standard
			// CodeDom reading applies unchanged.
			return ((CodeDomSerializer)manager.GetSerializer(t.BaseType, typeof(CodeDomSerializer))).Deserialize(manager, codeObject);		
		}
		public override object Serialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, object value)
		{
			Type t = typeof(OBDELIXOlFormsManager);
			object result = ((CodeDomSerializer)manager.GetSerializer(t.BaseType, typeof(CodeDomSerializer))).Serialize(manager, value);
			// Only a statement collection is extended; any other result is returned as is.
			if(result is CodeStatementCollection)
			{
				CodeStatementCollection ss = (CodeStatementCollection)result;
				CodeExpression ce = base.SerializeToExpression(manager,value);
				// Add with an expression wraps it in an expression statement and appends it, so
				// the generated code calls SetOwner with the containing class instance after the
				// manager's property assignments; if no reference expression can be built, nothing
				// is added.
				if(ce != null)
				{
					ss.Add(new CodeMethodInvokeExpression(ce,"SetOwner",new CodeExpression[]{new CodeThisReferenceExpression()}));
				}
			}
			return result;		
		}
		
	}

	/// <summary>
	/// Serializer for forms collection items; it only reorders the statements the base serializer
	/// produced.
	/// </summary>
	public class OBDELIXOlFormsCollectionItemCodeDomSerializer : CodeDomSerializer
	{
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			Type t = typeof(OBDELIXOlFormsCollectionItem);
			return ((CodeDomSerializer)manager.GetSerializer(t.BaseType, typeof(CodeDomSerializer))).Deserialize(manager, codeObject);		
		}
		public override object Serialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, object value)
		{
			Type t = typeof(OBDELIXOlFormsCollectionItem);
			// The item's base type's serializer writes the usual statements.
			object result = ((CodeDomSerializer)manager.GetSerializer(t.BaseType, typeof(CodeDomSerializer))).Serialize(manager, value);
			if(result is CodeStatementCollection)
			{
				CodeStatementCollection ss = (CodeStatementCollection)result;
				CodeExpression ce = base.SerializeToExpression(manager,value);
				// Holds the first assignment whose left side is a property of a field, such as
				// this.item1.ItemID = ..., with the property name matched in any letter case
				// through ToUpper; only that first match is moved.
				CodeStatement s = null;
				for(int i = 0; i< ss.Count; i++)
				{
					if(ss[i] is CodeAssignStatement)
					{
						CodeExpression x = ((CodeAssignStatement)ss[i]).Left;
						if(x is CodePropertyReferenceExpression)
						{
							CodePropertyReferenceExpression pr = x as CodePropertyReferenceExpression;
							if(pr.TargetObject is CodeFieldReferenceExpression)
							{
								if(pr.PropertyName.ToUpper() == "ITEMID")
								{
									s = ss[i];
									break;
								}
							}
						}
					}
				}
				// Remove followed by Insert at Count moves the statement to the end, so ItemID is
				// assigned after every other property of the item; without a match the statements
				// keep their order.
				if(s != null)
				{
					ss.Remove(s);
					ss.Insert(ss.Count,s);
					

				}
			}
			return result;		
		}

	}
}
