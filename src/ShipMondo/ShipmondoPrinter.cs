namespace LanleVik.ShipMondo
{
    /// <summary>
    /// The ShipMondo label printer; GlobalClass holds one, and nothing in this library prints yet.
    /// </summary>
    public class ShipmondoPrinter
    {
    }
}
