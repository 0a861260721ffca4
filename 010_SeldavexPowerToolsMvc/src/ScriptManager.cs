/*
 * Collects script file URLs and inline script blocks during one action so a view can emit them
 * together. The URL helper is bound to the action context at construction, which is why that
 * context must already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.Infrastructure;

namespace Seldavex.PowerTools.Mvc
{
    public class ScriptManager : IScriptManager
    {
        private readonly IUrlHelper _urlHelper;
        private readonly List<string> _files;
        private readonly Dictionary<string, string> _scripts;

        public IEnumerable<string> Files { get { return _files; } }
        public IEnumerable<string> Scripts { get { return _scripts.Values; } }

        public ScriptManager(IUrlHelperFactory urlHelperFactory, IActionContextAccessor actionContextAccessor)
        {
            if(actionContextAccessor.ActionContext == null)
            {
                throw new ArgumentException($"{nameof(actionContextAccessor)}.{nameof(actionContextAccessor.ActionContext)} must not be null", nameof(actionContextAccessor));
            }

            _urlHelper = urlHelperFactory.GetUrlHelper(actionContextAccessor.ActionContext);

            _files = new List<string>();
            _scripts = new Dictionary<string, string>();
        }

        public void AddScript(string script)
        {
            // A fresh GUID key means unkeyed scripts are never deduplicated; adding the same text
            // twice emits it twice.
            _scripts.Add(Guid.NewGuid().ToString(), script);
        }

        public void AddScript(string key, string script)
        {
            // The first script added under a key wins; later ones with that key are ignored.
            if (!_scripts.ContainsKey(key))
                _scripts.Add(key, script);
        }

        public void AddFile(string path)
        {
            var url = _urlHelper.Content(path);

            // Paths are resolved before comparing, so '~/a.js' and the absolute path it resolves
            // to count as one file, compared case-insensitively, and the first-added order is
            // kept.
            if (_files.Contains(url, StringComparer.OrdinalIgnoreCase))
                return;

            _files.Add(url);
        }
    }
}
