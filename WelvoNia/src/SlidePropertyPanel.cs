using System;
using System.Drawing;
using System.Windows.Forms;
using JaldaDex;

namespace WelvoNia
{
    /// <summary>
    /// A slide-type panel of the properties dialog in its plainest form: one text box per renderer
    /// property its slide type reads. Initialize shows the current slide's values, OK writes them
    /// back, Remove deletes them.
    /// </summary>
    public class SlidePropertyPanel : UserControl
    {
        private readonly RendererProperty[] properties;
        private readonly TextBox[] boxes;

        protected SlidePropertyPanel(params RendererProperty[] properties)
        {
            this.properties = properties;
            boxes = new TextBox[properties.Length];
            Size = new Size(420, 30 + 26 * properties.Length);
            for (int i = 0; i < properties.Length; i++)
            {
                Label label = new Label();
                label.Text = properties[i].ToString();
                label.SetBounds(8, 10 + 26 * i, 180, 20);
                boxes[i] = new TextBox();
                boxes[i].SetBounds(190, 8 + 26 * i, 220, 20);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
        }

        public void Initialize()
        {
            for (int i = 0; i < properties.Length; i++)
            {
                boxes[i].Text = Config.getRenderer().getProperty(properties[i]);
            }
        }

        public bool OK()
        {
            for (int i = 0; i < properties.Length; i++)
            {
                Config.getRenderer().setProperty(properties[i], boxes[i].Text);
            }
            return true;
        }

        public bool Remove()
        {
            foreach (RendererProperty property in properties)
            {
                Config.getRenderer().setProperty(property, null);
            }
            return true;
        }
    }

    /// <summary>
    /// Free numeric / alphanumeric input slide: the input, its demographic, trimming, case and
    /// the points of a right or nearby answer.
    /// </summary>
    public class SlideFreeAlphaNumericCtl : SlidePropertyPanel
    {
        public SlideFreeAlphaNumericCtl() : base(RendererProperty.FreeNumInput, RendererProperty.FreeNumDemo,
            RendererProperty.FreeNumAlphaTrim, RendererProperty.FreeNumAlphaCase, RendererProperty.FreeNumPoint,
            RendererProperty.NearbyScope, RendererProperty.NearbyPercentage, RendererProperty.NearbyPoint)
        {
        }
    }

    /// <summary>
    /// Yes/No/Abstention slide: the resolution, its rule and the texts shown for the result.
    /// </summary>
    public class SlideYesNoAbsCtl : SlidePropertyPanel
    {
        public SlideYesNoAbsCtl() : base(RendererProperty.YNAName, RendererProperty.YNARule,
            RendererProperty.YNAShowYes, RendererProperty.YNAShowNo, RendererProperty.YNAApproved,
            RendererProperty.YNANotApproved, RendererProperty.YNARegulation, RendererProperty.YNARegulationOther,
            RendererProperty.YesNoAbsValidate)
        {
        }
    }

    /// <summary>
    /// Comparison slide: the two slides compared and their legends.
    /// </summary>
    public class SlideComparisonCtl : SlidePropertyPanel
    {
        public SlideComparisonCtl() : base(RendererProperty.ComparisonSlideName1, RendererProperty.ComparisonSlideName2,
            RendererProperty.ComparisonLegend1, RendererProperty.ComparisonLegend2, RendererProperty.ManualComparison)
        {
        }
    }

    /// <summary>
    /// Delegate (candidate election) slide: sorting, how many candidates a voter selects, messages.
    /// </summary>
    public class SlideDelegateCtl : SlidePropertyPanel
    {
        public SlideDelegateCtl() : base(RendererProperty.DelegateSorting, RendererProperty.DelegateMinSelection,
            RendererProperty.DelegateMaxSelection, RendererProperty.ElectionMessage1, RendererProperty.ElectionMessage2,
            RendererProperty.ElectionMessage3, RendererProperty.EndElectionMessage1, RendererProperty.EndElectionMessage2,
            RendererProperty.EndElectionMessage3)
        {
        }
    }

    /// <summary>
    /// Bubble (scatter) slide: the three slides it compares.
    /// </summary>
    public class SlideBubble : SlidePropertyPanel
    {
        public SlideBubble() : base(RendererProperty.EdiVoteBubbleSlideName1, RendererProperty.EdiVoteBubbleSlideName2,
            RendererProperty.EdiVoteBubbleSlideName3, RendererProperty.ManualBubble)
        {
        }
    }

    /// <summary>
    /// The older Game panel: the dialog still creates it but shows SlideGameControlNew instead.
    /// </summary>
    public class SlideGameControl : UserControl
    {
    }

    /// <summary>
    /// Demographic slide: the name under which its answers are kept as the voters' demographic.
    /// </summary>
    public class SlideDemoCtl : UserControl
    {
        private readonly TextBox textName = new TextBox();

        public SlideDemoCtl()
        {
            Size = new Size(420, 40);
            Label label = new Label();
            label.Text = "Demographic name";
            label.SetBounds(8, 10, 180, 20);
            textName.SetBounds(190, 8, 220, 20);
            Controls.Add(label);
            Controls.Add(textName);
        }

        public void Initialize()
        {
            textName.Text = Config.getRenderer().getDemographicName();
        }

        public bool OK()
        {
            Config.getRenderer().setDemographicName(textName.Text);
            return true;
        }

        public bool Remove()
        {
            Config.getRenderer().setDemographicName("");
            return true;
        }
    }
}
