/*
 * A string-to-Boolean dictionary that also carries a Name, which only the constructor sets.
 */
using System;
using System.Collections.Generic;

namespace OstIntegrator
{
    public class NameFilter : Dictionary<string, Boolean>
    {
        public string Name;

        public NameFilter(string name)
        {
            this.Name = name;
        }

    }
}
