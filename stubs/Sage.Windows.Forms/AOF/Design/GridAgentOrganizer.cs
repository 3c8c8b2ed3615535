// Stand-in for Sage.Windows.Forms.AOF.Design.GridAgentOrganizer of the maker's Sage.Windows.Forms
// library: activates its grid agents, in order, on its grid.
using System.Collections.Generic;
using System.ComponentModel;
using Sage.AOF;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF.Design
{
    public class GridAgentOrganizer : Component, ISupportInitialize
    {
        public GridAgentOrganizer(IContainer container)
        {
            container.Add(this);
        }

        public List<GridAgent> ActivationPipeline { get; } = new List<GridAgent>();
        public List<string> RequiredColumns { get; } = new List<string>();
        public List<string> ControlColumns { get; } = new List<string>();
        public string BucketName { get; set; }
        public string ControlColumnsName { get; set; }
        public string RequiredColumnsName { get; set; }
        public string SettingsCoordinatorName { get; set; }
        public bool DelayActivation { get; set; }
        public GridDataBoundGrid Grid { get; set; }
        public string GridName { get; set; }
        public WorkingSet workingSet { get; set; }

        public void Activate()
        {
            foreach (GridAgent agent in ActivationPipeline)
            {
                agent.Activate(this);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
