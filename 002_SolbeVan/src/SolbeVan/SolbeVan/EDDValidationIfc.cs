/*
 * Contract for checks that turn validation input into a list of string pairs.
 */
using System.Collections.Generic;

namespace SolbeVan
{
    public interface EDDValidationIfc
    {
        List<(string, string)> Validate(EDDValidationInfo info);
    }
}
