/*
 * Animation value types Color, Number and String, with None as value 3.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    public enum AnimationValueType
    {
        Color,
        Number,
        String,
        None
    }
}
