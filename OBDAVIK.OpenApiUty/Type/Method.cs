/*
 * HTTP verbs a request can use, including the nonstandard MERGE.
 */
using System;

namespace OBDAVIK.OpenApiUty.Type
{
    public enum Method
    {
        GET,
        POST,
        PUT,
        DELETE,
        HEAD,
        OPTIONS,
        PATCH,
        MERGE
    }
}
