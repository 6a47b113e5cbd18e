using System.Collections.Generic;

namespace SolbeVan
{
    public class DDFileValidator
    {
        public List<(string, string)> srcDstDstPaths;

        public DDFileValidator(EDDValidationInfo info, EDDValidationIfc validationAlgorithm)
        {
            srcDstDstPaths = validationAlgorithm.Validate(info);
        }
    }
}
