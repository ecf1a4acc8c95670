// Stand-in for Microsoft.Office.Interop.PowerPoint animation objects (timeline, sequences, effects, behaviours,
// old-style animation settings): plain classes with settable state and collections, no COM. Collections count
// from 1 as in PowerPoint.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class TimeLine
    {
        public Sequence MainSequence { get; set; } = new Sequence();
        public Sequences InteractiveSequences { get; set; } = new Sequences();
    }

    public class Sequences : PptCollection<Sequence>
    {
    }

    public class Sequence : PptCollection<Effect>
    {
        /// <summary>The first effect of this sequence on Shape, or null.</summary>
        public Effect FindFirstAnimationFor(Shape Shape) { return Items.Find(e => e.Shape == Shape); }
    }

    public class Effect
    {
        public Shape Shape { get; set; } = new Shape();
        public MsoAnimEffect EffectType { get; set; }
        public string DisplayName { get; set; }
        public MsoTriState Exit { get; set; }
        public int Index { get; set; }
        public Timing Timing { get; set; } = new Timing();
        public EffectInformation EffectInformation { get; set; } = new EffectInformation();
        public EffectParameters EffectParameters { get; set; } = new EffectParameters();
        public AnimationBehaviors Behaviors { get; set; } = new AnimationBehaviors();
    }

    public class Timing
    {
        public float Duration { get; set; }
        public float TriggerDelayTime { get; set; }
        public MsoAnimTriggerType TriggerType { get; set; }
        public Shape TriggerShape { get; set; }
        public int RepeatCount { get; set; }
        public float RepeatDuration { get; set; }
        public float Speed { get; set; }
    }

    public class EffectInformation
    {
        public MsoAnimAfterEffect AfterEffect { get; set; }
        public MsoTriState AnimateTextInReverse { get; set; }
        public MsoAnimateByLevel BuildByLevelEffect { get; set; }
        public ColorFormat Dim { get; set; } = new ColorFormat();
        public SoundEffect SoundEffect { get; set; } = new SoundEffect();
        public MsoAnimTextUnitEffect TextUnitEffect { get; set; }
    }

    public class EffectParameters
    {
        public float Amount { get; set; }
        public MsoAnimDirection Direction { get; set; }
    }

    public class AnimationBehaviors : PptCollection<AnimationBehavior>
    {
    }

    public class AnimationBehavior
    {
        public MsoAnimType Type { get; set; }
        public PropertyEffect PropertyEffect { get; set; } = new PropertyEffect();
        public MotionEffect MotionEffect { get; set; } = new MotionEffect();
        public RotationEffect RotationEffect { get; set; } = new RotationEffect();
        public ScaleEffect ScaleEffect { get; set; } = new ScaleEffect();
    }

    public class PropertyEffect
    {
        public AnimationPoints Points { get; set; } = new AnimationPoints();
    }

    public class MotionEffect
    {
        public string Path { get; set; }
    }

    public class RotationEffect
    {
        public float By { get; set; }
        public float From { get; set; }
        public float To { get; set; }
    }

    public class ScaleEffect
    {
        public float ByX { get; set; }
        public float ByY { get; set; }
        public float FromX { get; set; }
        public float FromY { get; set; }
        public float ToX { get; set; }
        public float ToY { get; set; }
    }

    public class AnimationPoints : PptCollection<AnimationPoint>
    {
    }

    public class AnimationPoint
    {
        public float Time { get; set; }
        public object Value { get; set; }
    }

    /// <summary>Old-style (PowerPoint 97) animation settings of a shape.</summary>
    public class AnimationSettings
    {
        public PpAdvanceMode AdvanceMode { get; set; }
        public MsoTriState Animate { get; set; }
        public PpEntryEffect EntryEffect { get; set; }
        public PlaySettings PlaySettings { get; set; } = new PlaySettings();
        public PpTextLevelEffect TextLevelEffect { get; set; }
    }

    public class PlaySettings
    {
        public MsoTriState PlayOnEntry { get; set; }
        public MsoTriState HideWhileNotPlaying { get; set; }
        public MsoTriState LoopUntilStopped { get; set; }
        public MsoTriState RewindMovie { get; set; }
        public int StopAfterSlides { get; set; }
    }
}
