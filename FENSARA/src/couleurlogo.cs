/*
 * Loads a bitmap from a file, recolours its pixels by brightness with two colours, saves the
 * result in the given format, and then disposes the bitmap even if recolouring or saving throws.
 * ChangerPixel and Save need the loaded bitmap, so they only work during the constructor.
 */
using System.Drawing;
using System.Drawing.Imaging;

public class couleurlogo
{
    private Bitmap bp;
    public bool Disposed;
    public couleurlogo(string filename, string fin,  Color homeequipe, Color awayequipe, Color Ref1, Color Ref2, ImageFormat fm)
    {
        bp = null;
        bp = new Bitmap(filename);
        try
        {
            ChangerPixel(homeequipe, awayequipe, Ref1, Ref2);
            Save(fin, fm);
        }
        finally
        {
            bp.Dispose();
            bp = null;
        }
    }
    public void ChangerPixel(Color c1, Color c2, Color ref1, Color ref2)
    {
        for (int i = 0; i < bp.Width; i++)
        {
            for (int j = 0; j < bp.Height; j++)
            {
                Color etude = bp.GetPixel(i, j);
                // Integer division truncates before the double conversion, so 10+11+12 gives 11,
                // which is below 20 and becomes c1.
                double moyenne = (etude.B + etude.G + etude.R) / 3;
                if (moyenne < 20)
                {
                    bp.SetPixel(i, j, c1);
                }
                else if (moyenne > 100 && moyenne < 130)
                {
                    bp.SetPixel(i, j, c2);
                }
            }
        }
    }
    
    public void Save(string filename, ImageFormat myFormat)
    {
        bp.Save(filename, myFormat);
    }
    /// <summary>
    /// Only sets the Disposed flag; the constructor has already released the bitmap.
    /// </summary>
    public void Dispose()
    {
        if (Disposed == true)
        {
            return;
        }
        Disposed = true;
    }
}
