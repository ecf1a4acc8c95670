/*
 * Maps an integer subject code to a single SubjectType flag.
 */
namespace Wellazo.Exams
{
    public static class SubjectTypeHelper
    {
        public static SubjectType Parse(int type)
        {
            // Codes not listed, such as 0 or 2, give None. Because no code maps to Vfp or All,
            // Parse never returns them. E.g. Parse(14) gives Python, whose value is 1 << 8 = 256.
            switch (type)
            {
                case 12:
                    return SubjectType.MSOffice2;
                case 8:
                    return SubjectType.C;
                case 11:
                    return SubjectType.Java;
                case 9:
                    return SubjectType.CPP;
                case 10:
                    return SubjectType.Access;
                case 1:
                    return SubjectType.VB;
                // Codes 12 and 13 both yield MSOffice2, so a result cannot be mapped back to one
                // code.
                case 13:
                    return SubjectType.MSOffice2;
                case 16:
                    return SubjectType.Wps1;
                case 15:
                    return SubjectType.Wps2;
                case 14:
                    return SubjectType.Python;
                case 3:
                    return SubjectType.MSOffice1;
                case 30:
                    return SubjectType.Net;
                case 31:
                    return SubjectType.Database;
            }

            return SubjectType.None;
        }
    }
}
