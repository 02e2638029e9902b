/*
 * Draws a 270° arc score gauge into GaugeContainer and the InnerPath element. A coloured band of
 * up to 50 gradient segments runs up to the score, and a ProgressBackground band covers the rest
 * of the track. Draw rebuilds everything from the current size, Radius and StrokeThickness, and
 * stores the origin and radii in fields that GetIntermediateBrushes reads afterwards, so they must
 * be set before brushes are built. Score is clamped to 0–100 and rounded. After Loaded, a change
 * animates Score from PreviousScore to the new value, and each animated value redraws the gauge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace PelvaZo.Views.CustomControls;

public partial class TrustedAdvisorGauge : UserControl
{
    /// <summary>
    /// Used when StrokeThickness is NaN; Draw takes 4 off the thickness to get the gap between the
    /// outer and inner radius.
    /// </summary>
    private const double DEFAULT_STROKE_THICKNESS = 16;
    private const double DEFAULT_PATH_STROKE_THICKNESS = 2;
    private const double DEFAULT_OVERLAY_PATH_STROKE_THICKNESS = 1.5;
    /// <summary>
    /// Angles run clockwise from the gauge start; GetCircumferencePoint adds 135°, so 0 lands
    /// below-left and 270 below-right of the centre (screen y grows downward).
    /// </summary>
    private const double START_ANGLE = 0;
    private const double END_ANGLE = 270;
    /// <summary>
    /// Seconds for score changes under 50 points; ExecuteAnimation uses 0.4 s for larger jumps.
    /// </summary>
    private const double ANIMATION_DURATION = 0.2;
    private const int SEGMENTS_COUNT = 50;
    /// <summary>
    /// 5.4° per segment (270 / 50); the coloured band starts one segment in, at 5.4°, and the
    /// background band ends one segment short, at 264.6°.
    /// </summary>
    private const double SEGMENT_ANGLE = END_ANGLE / SEGMENTS_COUNT;

    /// <summary>
    /// Set by each Draw; GetIntermediateBrushes places its gradients with _origin and _gaugeRadius,
    /// so they must be current before it runs.
    /// </summary>
    private Point _origin;
    private double _gaugeRadius;
    private double _gaugeInnerRadius;
    /// <summary>
    /// Background band added by the last DrawOverlay, removed before a new one is added.
    /// </summary>
    private Path? _progressPath;
    /// <summary>
    /// Set while a score animation runs, so the Score changes it produces do not start further
    /// animations.
    /// </summary>
    private bool _isAnimationInProgress;
    /// <summary>
    /// Set on Loaded; before that, OnScoreChanged draws but does not animate.
    /// </summary>
    private bool _hasLoaded;

    public TrustedAdvisorGauge()
    {
        InitializeComponent();
        Loaded += OnLoaded;
    }

    /// <summary>
    /// Plays the first animation once the control is loaded, because a Score set earlier skipped
    /// animating while _hasLoaded was still false.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        _hasLoaded = true;
        if (RunAnimation && Score != PreviousScore)
        {
            ExecuteAnimation(Score);
        }
    }

    /// <summary>
    /// The default 0, or any non-positive value, makes Draw use half the width as the radius.
    /// </summary>
    public static readonly DependencyProperty RadiusProperty =
        DependencyProperty.Register(nameof(Radius), typeof(double), typeof(TrustedAdvisorGauge),
            new PropertyMetadata(0.0, OnGaugePropertyChanged));
    public double Radius
    {
        get => (double)GetValue(RadiusProperty);
        set => SetValue(RadiusProperty, value);
    }

    public static readonly DependencyProperty StrokeThicknessProperty =
        DependencyProperty.Register(nameof(StrokeThickness), typeof(double), typeof(TrustedAdvisorGauge),
            new PropertyMetadata(DEFAULT_STROKE_THICKNESS, OnGaugePropertyChanged));
    public double StrokeThickness
    {
        get => (double)GetValue(StrokeThicknessProperty);
        set => SetValue(StrokeThicknessProperty, value);
    }

    /// <summary>
    /// Coerced into 0–100 and rounded, and animated by ExecuteAnimation; every effective change,
    /// animated ones included, reaches OnScoreChanged.
    /// </summary>
    public static readonly DependencyProperty ScoreProperty =
        DependencyProperty.Register(nameof(Score), typeof(double), typeof(TrustedAdvisorGauge),
            new PropertyMetadata(0.0, OnScoreChanged, CoerceScoreValue));
    public double Score
    {
        get => (double)GetValue(ScoreProperty);
        set => SetValue(ScoreProperty, value);
    }

    /// <summary>
    /// Starting value for the animation to Score; it has no change callback, so setting it alone
    /// redraws nothing.
    /// </summary>
    public static readonly DependencyProperty PreviousScoreProperty =
        DependencyProperty.Register(nameof(PreviousScore), typeof(double), typeof(TrustedAdvisorGauge),
            new PropertyMetadata(0.0));
    public double PreviousScore
    {
        get => (double)GetValue(PreviousScoreProperty);
        set => SetValue(PreviousScoreProperty, value);
    }

    public static readonly DependencyProperty ProgressBackgroundProperty =
        DependencyProperty.Register(nameof(ProgressBackground), typeof(Brush), typeof(TrustedAdvisorGauge),
            new PropertyMetadata(null, OnGaugePropertyChanged));
    public Brush? ProgressBackground
    {
        get => (Brush?)GetValue(ProgressBackgroundProperty);
        set => SetValue(ProgressBackgroundProperty, value);
    }

    /// <summary>
    /// Read only on a Score change or on Loaded; when false, Score changes redraw straight at the
    /// new value.
    /// </summary>
    public static readonly DependencyProperty RunAnimationProperty =
        DependencyProperty.Register(nameof(RunAnimation), typeof(bool), typeof(TrustedAdvisorGauge),
            new PropertyMetadata(true));
    public bool RunAnimation
    {
        get => (bool)GetValue(RunAnimationProperty);
        set => SetValue(RunAnimationProperty, value);
    }

    public static readonly DependencyProperty ScoreOnlyProperty =
        DependencyProperty.Register(nameof(ScoreOnly), typeof(bool), typeof(TrustedAdvisorGauge),
            new PropertyMetadata(false));
    public bool ScoreOnly
    {
        get => (bool)GetValue(ScoreOnlyProperty);
        set => SetValue(ScoreOnlyProperty, value);
    }

    public static readonly DependencyProperty ScoreFontSizeProperty =
        DependencyProperty.Register(nameof(ScoreFontSize), typeof(double), typeof(TrustedAdvisorGauge),
            new PropertyMetadata(40.0));
    public double ScoreFontSize
    {
        get => (double)GetValue(ScoreFontSizeProperty);
        set => SetValue(ScoreFontSizeProperty, value);
    }

    /// <summary>
    /// Redraws only when Width and Height are both set explicitly. Draw runs first with the final
    /// score, then the animation redraws with each intermediate value. While it runs,
    /// ExecuteAnimation returns early, so those values do not restart it.
    /// </summary>
    private static void OnScoreChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is TrustedAdvisorGauge gauge && !double.IsNaN(gauge.Width) && !double.IsNaN(gauge.Height))
        {
            gauge.Draw((double)e.NewValue);
            if (gauge.RunAnimation && gauge._hasLoaded)
            {
                gauge.ExecuteAnimation((double)e.NewValue);
            }
        }
    }

    /// <summary>
    /// Radius, StrokeThickness and ProgressBackground changes redraw at the current Score, with no
    /// animation.
    /// </summary>
    private static void OnGaugePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is TrustedAdvisorGauge gauge)
        {
            gauge.Draw(gauge.Score);
        }
    }

    /// <summary>
    /// Clamps to 0–100, otherwise rounds with Math.Round's default to-even rule: 42.6 → 43, 42.5 →
    /// 42, -3 → 0, 120 → 100. Animated values pass through here too, so the gauge steps in whole
    /// points.
    /// </summary>
    private static object CoerceScoreValue(DependencyObject d, object value)
    {
        if (value is double d1)
        {
            if (d1 < 0) return 0.0;
            if (d1 > 100) return 100.0;
        }
        return Math.Round((double)value);
    }

    /// <summary>
    /// Maps a gauge angle to a screen point: angle 90 becomes 225°, up and left of the centre, and
    /// angle 135 becomes 270°, straight above it.
    /// </summary>
    private Point GetCircumferencePoint(double angle, double radius, Point origin, double angleOffset = 135)
    {
        double rad = (angle + angleOffset) * Math.PI / 180.0;
        return new Point
        {
            X = origin.X + radius * Math.Cos(rad),
            Y = origin.Y + radius * Math.Sin(rad)
        };
    }

    /// <summary>
    /// Rebuilds the whole gauge in order: clear the container, recompute geometry, add the
    /// background band, reset InnerPath, then add the coloured segments on top. Nothing is drawn
    /// without a ProgressBackground or a non-zero size.
    /// </summary>
    private void Draw(double score)
    {
        if (ProgressBackground == null) return;

        // An explicit size wins; otherwise the laid-out size is used, which is 0 before the first
        // layout pass.
        double width = !double.IsNaN(Width) ? Width : ActualWidth;
        double height = !double.IsNaN(Height) ? Height : ActualHeight;

        if (double.IsNaN(width) || double.IsNaN(height) || width == 0 || height == 0) return;

        GaugeContainer.Children.Clear();
        // Example: Width 200, Radius 0 and StrokeThickness 16 give origin (100, 100), radius 100,
        // offset 12, inner radius 88 and an InnerPath radius of 78.
        _origin = new Point { X = width / 2.0, Y = height / 2.0 };
        _gaugeRadius = !double.IsNaN(Radius) && Radius > 0 ? Radius : width / 2.0;
        double radiusOffset = !double.IsNaN(StrokeThickness) ? StrokeThickness : DEFAULT_STROKE_THICKNESS;
        radiusOffset -= 4;
        _gaugeInnerRadius = _gaugeRadius - radiusOffset;

        // The colour band is picked from the truncated score; coercion has already made it whole.
        var gradientStops = GetColorsForScore((int)score);

        int count = (int)Math.Max(Math.Ceiling((score * SEGMENTS_COUNT / 100)), 2); // max will make sure that gauge will show segment if score is greater than 0 and lesser than 2%
        // Example: score 37 gives count ceil(18.5) = 19 and 5.4 × 18 = 97.2°, where the background
        // band starts; score 0 gives count 2 and a start at 5.4°.
        double angleOfSegment = SEGMENT_ANGLE * (count - 1);

        // Added before the segments, so the coloured band paints over it where they meet.
        DrawProgress(score, ProgressBackground, angleOfSegment, SEGMENT_ANGLE);
        DrawInnerPath(_origin, _gaugeInnerRadius - 10); // 10 instead radiusOffset * 2 because it has bit larger radius, make sure overlay will not hide it

        // At zero, only the background band and inner ring remain; at 100, DrawOverlay adds no
        // band and the segments fill 5.4°–264.6°.
        if (score <= 0) return;

        var brushes = GetIntermediateBrushes(gradientStops, count, SEGMENT_ANGLE);
        DrawGauge(_origin, _gaugeRadius, _gaugeInnerRadius, brushes, SEGMENT_ANGLE);
    }

    /// <summary>
    /// For count brushes, takes count − 1 angles (5.4°, 10.8°, …) on both radii. Segment i, between
    /// points i − 1 and i, spans 5.4·i° to 5.4·(i + 1)° and gets brushes[i], whose gradient covers
    /// the same span. brushes[0] and the last brush colour only the two end caps.
    /// </summary>
    private void DrawGauge(Point origin, double radius, double innerRadius, IReadOnlyList<Brush> brushes, double angleOfSegment)
    {
        var angles = Enumerable.Range(1, brushes.Count - 1).Select(x => x * angleOfSegment).ToList();
        var points = GetPoints(radius, angles, origin);
        var innerPoints = GetPoints(innerRadius, angles, origin);

        if (angles.Count == 0 || points.Count == 0 || innerPoints.Count == 0) return;

        // Caps are added first, so the segments added after them paint over where they overlap.
        DrawGaugePath(innerPoints[0], points[0], brushes[0], true);
        DrawGaugePath(innerPoints[innerPoints.Count - 1], points[points.Count - 1], brushes[brushes.Count - 1], false);

        // Walks from the last segment down; each newer child paints over the previous one, so a
        // lower segment covers the 2-unit stroke of the one above it.
        for (int i = points.Count - 1; i > 0; i--)
        {
            int y = i - 1;
            Point start = points[y]; // y must go before because we need to connect it (z)
            DrawPath(start, [points[i], innerPoints[i], innerPoints[y]], radius, brushes[i]);
        }
    }

    /// <summary>
    /// Widens the background band 1.5 beyond the coloured band's outer and inner radii and ends it
    /// at 270 − 5.4 = 264.6°, the angle where a full coloured band ends.
    /// </summary>
    private void DrawProgress(double score, Brush brush, double startAngle, double angleOfSegment)
    {
        DrawOverlay(_origin, _gaugeRadius + DEFAULT_OVERLAY_PATH_STROKE_THICKNESS, 
            _gaugeInnerRadius - DEFAULT_OVERLAY_PATH_STROKE_THICKNESS, 
            brush, startAngle, END_ANGLE - angleOfSegment, score);
    }

    private List<Point> GetPoints(double radius, IEnumerable<double> angles, Point origin)
    {
        return [.. angles.Select(angle => GetCircumferencePoint(angle, radius, origin))];
    }

    /// <summary>
    /// Builds one filled figure from start through each point in rest with clockwise arcs of the
    /// given size; DrawGauge passes outer end, inner end and inner start to outline one segment.
    /// </summary>
    private void DrawPath(Point start, Point[] rest, double radius, Brush brush, bool isLargeArc = false)
    {
        var segments = new PathSegmentCollection(
            rest.Select(end => new ArcSegment
            {
                Size = new Size(radius, radius),
                Point = end,
                IsLargeArc = isLargeArc,
                SweepDirection = SweepDirection.Clockwise
            })
        );

        var path = new Path
        {
            StrokeThickness = DEFAULT_PATH_STROKE_THICKNESS,
            Stroke = brush,
            Fill = brush,
            Data = new PathGeometry
            {
                Figures =
                [
                    new PathFigure
                    {
                        StartPoint = start,
                        Segments = segments
                    }
                ]
            }
        };

        GaugeContainer.Children.Add(path);
    }

    /// <summary>
    /// Draws a round end cap: an arc between the inner and outer point with a 1×1 size, which WPF
    /// enlarges to a half circle across the band, closed by a line back. The sweep flips between
    /// start and end caps, so they bulge to opposite sides of their radial line.
    /// </summary>
    private void DrawGaugePath(Point start, Point end, Brush brush, bool isStart = false)
    {
        var pathSegments = new PathSegmentCollection
        {
            new ArcSegment
            {
                Size = new Size(1, 1),
                Point = end,
                IsLargeArc = false,
                SweepDirection = isStart ? SweepDirection.Clockwise : SweepDirection.Counterclockwise
            },
            new LineSegment
            {
                Point = start
            }
        };

        var path = new Path
        {
            StrokeThickness = DEFAULT_PATH_STROKE_THICKNESS,
            Stroke = brush,
            Fill = brush,
            Data = new PathGeometry
            {
                Figures =
                [
                    new PathFigure
                    {
                        StartPoint = start,
                        Segments = pathSegments
                    }
                ]
            }
        };

        GaugeContainer.Children.Add(path);
    }

    /// <summary>
    /// Replaces InnerPath's geometry with one clockwise 0°–270° arc; the large-arc flag picks the
    /// 270° way round rather than the 90° one.
    /// </summary>
    private void DrawInnerPath(Point origin, double radius)
    {
        var pathGeometry = new PathGeometry();
        var pathFigure = new PathFigure
        {
            StartPoint = GetCircumferencePoint(START_ANGLE, radius, origin)
        };
        pathFigure.Segments.Add(new ArcSegment
        {
            Point = GetCircumferencePoint(END_ANGLE, radius, origin),
            Size = new Size(radius, radius),
            SweepDirection = SweepDirection.Clockwise,
            IsLargeArc = true
        });
        pathGeometry.Figures.Add(pathFigure);
        InnerPath.Data = pathGeometry;
    }

    /// <summary>
    /// Outlines the band as an outer arc, a small-size arc to the inner radius at the end, an inner
    /// arc back, and a small-size arc out to the start. Large-arc flags follow the span:
    /// 5.4°→264.6° is 259.2° and sets them, while 97.2°→264.6° is 167.4° and does not.
    /// </summary>
    private void DrawOverlay(Point origin, double radius, double innerRadius, Brush brush, double startAngle, double endAngle, double score)
    {
        if (_progressPath != null)
        {
            GaugeContainer.Children.Remove(_progressPath);
        }

        // A full score leaves no background band; the old one was already removed above.
        if (score >= 100) return;

        var pathGeometry = new PathGeometry();
        var pathFigure = new PathFigure
        {
            // we have to duplicate start point to avoid flickering in the animation
            StartPoint = GetCircumferencePoint(startAngle, radius, origin)
        };
        var outerArc = new ArcSegment
        {
            Point = GetCircumferencePoint(endAngle, radius, origin),
            Size = new Size(radius, radius),
            SweepDirection = SweepDirection.Clockwise,
            IsLargeArc = Math.Abs(startAngle - endAngle) > 180
        };
        var lineToInnerContent = new ArcSegment
        {
            Point = GetCircumferencePoint(endAngle, innerRadius, origin),
            Size = new Size(1, 1),
            SweepDirection = SweepDirection.Clockwise,
            IsLargeArc = Math.Abs(startAngle - endAngle) > 180
        };
        var innerArc = new ArcSegment
        {
            Point = GetCircumferencePoint(startAngle, innerRadius, origin),
            Size = new Size(innerRadius, innerRadius),
            SweepDirection = SweepDirection.Counterclockwise,
            IsLargeArc = Math.Abs(startAngle - endAngle) > 180
        };
        // Above zero, the start edge sweeps opposite to the end edge, curving the other way where
        // the coloured band's last cap sits; at zero, both edges use the same sweep.
        SweepDirection lastSegmentSweepDirection = score <= 0 ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
        var closingLine = new ArcSegment
        {
            Point = GetCircumferencePoint(startAngle, radius, origin),
            Size = new Size(1, 1),
            SweepDirection = lastSegmentSweepDirection,
            IsLargeArc = Math.Abs(startAngle - endAngle) > 180
        };
        pathFigure.Segments.Add(outerArc);
        pathFigure.Segments.Add(lineToInnerContent);
        pathFigure.Segments.Add(innerArc);
        pathFigure.Segments.Add(closingLine);
        pathGeometry.Figures.Add(pathFigure);

        var path = new Path
        {
            Fill = brush,
            Data = pathGeometry
        };

        _progressPath = path;
        GaugeContainer.Children.Add(_progressPath);
    }

    /// <summary>
    /// Animates Score from PreviousScore to score; a call during a running animation, or with equal
    /// values, does nothing. Example: 10 → 80 differs by 70 and lasts 0.4 s, while 10 → 30 lasts
    /// 0.2 s.
    /// </summary>
    private void ExecuteAnimation(double score)
    {
        if (_isAnimationInProgress) return;

        double start = PreviousScore;
        if (start == score) return;

        _isAnimationInProgress = true;

        double duration = Math.Abs(score - start) >= 50 ? 0.4 : ANIMATION_DURATION;
        // Declared before it is assigned so the handler can detach itself.
        EventHandler? onCompleted = null;
        var animation = new DoubleAnimation(start, score, TimeSpan.FromSeconds(duration));
        onCompleted = (_, _) =>
        {
            animation.Completed -= onCompleted;
            // Removes the held animation, which under the default HoldEnd fill would keep
            // overriding Score. Score then falls back to its base value, the target set earlier.
            BeginAnimation(ScoreProperty, null);
            _isAnimationInProgress = false;
        };

        animation.Completed += onCompleted;
        BeginAnimation(ScoreProperty, animation, HandoffBehavior.Compose);
    }

    /// <summary>
    /// Builds one gradient brush per segment, spreading all stop colours over count segments
    /// whatever the score. Example with count 19: brush 9 fades from the colour at 9/19 ≈ 0.474 to
    /// the one at 10/19 ≈ 0.526, laid in absolute coordinates between the outer points at 48.6° and
    /// 54°.
    /// </summary>
    private IReadOnlyList<Brush> GetIntermediateBrushes(Color[] gradientStops, int count = 50, double angleOfSegment = SEGMENT_ANGLE)
    {
        var brushes = new List<Brush>();

        // i is a float, so i / count divides without truncating.
        for (float i = 0; i <= count - 1; i++)
        {
            var startValue = i / count;
            var endValue = (i + 1) / count;
            var start = ComputeGradient(gradientStops, startValue);
            var end = ComputeGradient(gradientStops, endValue);
            Point startPoint = GetCircumferencePoint(angleOfSegment * i, _gaugeRadius, _origin);
            Point endPoint = GetCircumferencePoint(angleOfSegment * (i + 1), _gaugeRadius, _origin);
            brushes.Add(new LinearGradientBrush(start, end, startPoint, endPoint) { MappingMode = BrushMappingMode.Absolute });
        }

        return brushes;
    }

    /// <summary>
    /// Interpolates linearly across evenly spaced stops over 0–1. With three stops the spacing is
    /// 0.5: value 0.6 scales to 1.2 and mixes stops 1 and 2 at 0.2, while value 1.0 scales to 2,
    /// the last index, and returns the last stop without reading past the array.
    /// </summary>
    private Color ComputeGradient(Color[] stopColors, float value)
    {
        var distance = 1.0f / (stopColors.Length - 1);
        var scaledValue = value / distance;
        var low = (int)Math.Floor(scaledValue);
        if (low == stopColors.Length - 1) return stopColors[^1];

        var remainder = scaledValue % 1.0f;
        var lower = stopColors[low];
        var upper = stopColors[low + 1];

        return lower + (upper - lower) * remainder;
    }

    /// <summary>
    /// 0–69 gives two Poor stops, 70–79 two Fair stops, and 80 or more three Good stops. Each key
    /// must resolve to a SolidColorBrush; otherwise the as-cast yields null and reading Color
    /// throws NullReferenceException.
    /// </summary>
    private Color[] GetColorsForScore(int score)
    {
        if (score <= 69)
        {
            return [((Application.Current.Resources["MB.Gauge.Poor.Start"] as SolidColorBrush)!).Color,
                    ((Application.Current.Resources["MB.Gauge.Poor.End"] as SolidColorBrush)!).Color];
        }

        if (score is > 69 and <= 79)
        {
            return [((Application.Current.Resources["MB.Gauge.Fair.Start"] as SolidColorBrush)!).Color,
                    ((Application.Current.Resources["MB.Gauge.Fair.End"] as SolidColorBrush)!).Color];
        }

        return [((Application.Current.Resources["MB.Gauge.Good.Start"] as SolidColorBrush)!).Color,
                ((Application.Current.Resources["MB.Gauge.Good.Middle"] as SolidColorBrush)!).Color,
                ((Application.Current.Resources["MB.Gauge.Good.End"] as SolidColorBrush)!).Color];
    }
}
