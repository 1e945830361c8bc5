namespace ClassExtensions
{
    using System;

    /// <summary>
    /// Bővítő metódusok
    /// </summary>
    public static class Kiterjesztesek
    {
    }
}
