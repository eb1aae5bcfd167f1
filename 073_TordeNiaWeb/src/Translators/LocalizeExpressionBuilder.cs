/*
 * Lets page markup bind a property to a translated string. At page compile time it emits a call to
 * GetEvalData with the trimmed expression text, cast to the property's type. At run time that call
 * translates the text through a new LangTranslate.
 */
using System;
using System.Web.Compilation;
using System.CodeDom;
using System.Web.UI;
using System.ComponentModel;

namespace TordeNia.Web.Translators
{
    public class LocalizeExpressionBuilder : ExpressionBuilder
    {
        public static object GetEvalData(string expression, Type target, string entry)
        {
            LangTranslate trans = new LangTranslate();
            // target and entry are not used; only the expression text is translated, with a fresh
            // dictionary load on each call.
            return trans.T(expression);
        }
        public override CodeExpression GetCodeExpression(BoundPropertyEntry entry, object parsedData, ExpressionBuilderContext context)
        {
            Type targetType = entry.DeclaringType;
            PropertyDescriptor desc = TypeDescriptor.GetProperties(targetType)[entry.PropertyInfo.Name];
            CodeExpression[] expr = new CodeExpression[]{
            new CodePrimitiveExpression(entry.Expression.Trim()),  
            new CodeTypeOfExpression(targetType),  
            new CodePrimitiveExpression(entry.Name)  
        };
            return new CodeCastExpression(desc.PropertyType, new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(GetType()), "GetEvalData", expr));

        }
    }
}
