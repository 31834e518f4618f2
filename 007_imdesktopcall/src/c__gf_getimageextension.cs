/*
 * Chooses a file extension for an image from the first bytes of its data, checking PNG, then BMP,
 * then GIF, and falling back to ".jpg".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using static Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("gf_getimageextension", PBGroupType.Function, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public class c__gf_getimageextension : PBFunction_Object
{
    [PBFunction("gf_getimageextension", new string[] { "blob" }, PBModifier.NA, PBFunctionType.Function)]
    public static PBString gf_getimageextension(PBBlob ab_header)
    {
        PBString ls_image_ext = default(PBString);
        PBBlob lb_header = default(PBBlob);
        PBBlob lb_header2 = default(PBBlob);
        // A PNG signature starts with one non-text byte followed by the letters "PNG", so bytes 2
        // to 4 are read here.
        lb_header = BlobMid(ab_header.ToPBBlob(-1), 2, 3);
        if (String(lb_header.ToPBBlob(-1), new PBEncodingValue(PBEncoding.PB_ASCII)) == "PNG")
        {
            ls_image_ext = new PBString(".png");
        }
        else
        {
            lb_header2 = BlobMid(ab_header.ToPBBlob(-1), 1, 2);
            // Bitmap files begin with the two letters "BM".
            if (String(lb_header2.ToPBBlob(-1), new PBEncodingValue(PBEncoding.PB_ASCII)) == "BM")
            {
                ls_image_ext = new PBString(".bmp");
            }
            else
            {
                // GIF files begin with the three letters "GIF".
                lb_header2 = BlobMid(ab_header.ToPBBlob(-1), 1, 3);
                if (String(lb_header2.ToPBBlob(-1), new PBEncodingValue(PBEncoding.PB_ASCII)) == "GIF")
                {
                    ls_image_ext = new PBString(".gif");
                }
                else
                {
                    // Any other header becomes ".jpg", including a short or empty blob that
                    // matched none of the signatures.
                    ls_image_ext = new PBString(".jpg");
                }
            }
        }

        return ls_image_ext;
    }
}
