/*
 * Runs the given validation algorithm once, in the constructor, and exposes the folder pairs it
 * returns.
 */
using System.Collections.Generic;

namespace SolbeVan
{
    public class DDFileValidator
    {
        public List<(string, string)> srcDstPaths;

        public DDFileValidator(EDDValidationInfo info, EDDValidationIfc validationAlgorithm)
        {
            srcDstPaths = validationAlgorithm.Validate(info);
        }
    }
}
