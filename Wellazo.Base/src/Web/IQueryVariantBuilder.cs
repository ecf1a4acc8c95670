/*
 * Parses a Uri into IQueryStringArgs, or updates existing args from one.
 */
using System;


namespace Wellazo.Web
{
    public interface IQueryVariantBuilder
    {
        IQueryStringArgs Build(Uri query);

        IQueryStringArgs Update(IQueryStringArgs args, Uri uqery);
    }
}
