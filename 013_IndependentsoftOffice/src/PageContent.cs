/*
 * Holds the content laid out on one page as flat lists of positioned text runs, line or rectangle
 * segments and images, with the page's width and height. Matrix is a 2D affine transform for
 * mapping coordinates, and PositionedElement pairs a vertical position with a paragraph or table.
 */
using System.Collections.Generic;

internal struct Matrix
{
    public Matrix(double a, double b, double c, double d, double e, double f)
    {
        this.A = a;
        this.B = b;
        this.C = c;
        this.D = d;
        this.E = e;
        this.F = f;
    }

    /// <summary>
    /// Composes so the result applies this matrix first and then other: translating by E=5 then
    /// scaling by A=2 maps x=1 to 12, since the product has A=2 and E=10.
    /// </summary>
    public Matrix Multiply(Matrix other)
    {
        return new Matrix(this.A * other.A + this.B * other.C, this.A * other.B + this.B * other.D, this.C * other.A + this.D * other.C, this.C * other.B + this.D * other.D, this.E * other.A + this.F * other.C + other.E, this.E * other.B + this.F * other.D + other.F);
    }

    /// <summary>
    /// Uses row-vector form: C and D weight y, while E and F add the translation.
    /// </summary>
    public void Transform(double x, double y, out double resultX, out double resultY)
    {
        resultX = this.A * x + this.C * y + this.E;
        resultY = this.B * x + this.D * y + this.F;
    }

    public double A, B, C, D, E, F;
    public static Matrix Identity = new Matrix(1, 0, 0, 1, 0, 0);
}

internal sealed class TextItem
{
    public TextItem()
    {
    }

    public string Text;
    public double X, Y, Width, Height;
    public string FontName;
    public bool Bold, Italic;
    public string Color;
    public double FontSize;
}

internal sealed class LineItem
{
    public LineItem()
    {
    }

    public double X1, Y1, X2, Y2;
    public bool IsRectangle;
}

internal sealed class ImageItem
{
    public ImageItem()
    {
    }

    public byte[] Data;
    public string Format;
    public double X, Y, Width, Height;
}

internal sealed class PositionedElement
{
    public PositionedElement()
    {
    }

    public double Y;
    public Independentsoft.Office.Word.Paragraph Paragraph;
    public Independentsoft.Office.Word.Tables.Table Table;
}

internal sealed class PageContent
{
    public PageContent()
    {
    }

    public double Width, Height;
    public List<TextItem> Texts = new List<TextItem>();
    public List<LineItem> Lines = new List<LineItem>();
    public List<ImageItem> Images = new List<ImageItem>();
}
