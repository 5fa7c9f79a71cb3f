/*
 * Declares the three venue classes used to group tracks: country, provincial and metropolitan.
 */
namespace BigBoy.LookupTables
{
    enum Location
    {
        Country, Province, Metropolitan
    }
}
