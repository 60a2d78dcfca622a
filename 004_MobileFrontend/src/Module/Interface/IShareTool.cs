/*
 * Platform sharing of a URL to Facebook or LINE, and adding a LINE friend by ID. Each call returns
 * a bool.
 */
using System;

namespace MobileFrontend.Module.Interface
{
    public interface IShareTool
    {
        Boolean ShareUrlToFacebook(String url);

        Boolean ShareUriToLine(string url);

        Boolean AddLineFriend(string lineID);
    }
}
