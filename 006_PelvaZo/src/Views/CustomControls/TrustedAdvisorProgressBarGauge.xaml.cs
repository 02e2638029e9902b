/*
 * Draws an empty 270° gauge track: the ProgressBackground band over the full 0–270° span in
 * GaugeContainer, plus an arc for the InnerPath element. It uses the same angle mapping and radius
 * rules as the score gauge, but has no score, segments or animation. Each change to Radius,
 * StrokeThickness or ProgressBackground calls Draw, which recomputes the origin and radii into
 * fields, then sets the inner arc and adds one band path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PelvaZo.Views.CustomControls;

public partial class TrustedAdvisorProgressBarGauge : UserControl
{
    /// <summary>
    /// Used when StrokeThickness is NaN; Draw takes 4 off it, so the default band is 12 wide.
    /// </summary>
    private const double DEFAULT_STROKE_THICKNESS = 16;
    private const double DEFAULT_PATH_STROKE_THICKNESS = 2;
    /// <summary>
    /// GetCircumferencePoint adds 135°, so 0 lands below-left and 270 below-right of the centre,
    /// running clockwise over the top.
    /// </summary>
    private const double START_ANGLE = 0;
    private const double END_ANGLE = 270;
    private const int SEGMENTS_COUNT = 50;

    private Point _origin;
    private double _gaugeRadius;
    private double _gaugeInnerRadius;
    /// <summary>
    /// The band path from the last draw, removed before a new one is added.
    /// </summary>
    private Path? _progressPath;

    public TrustedAdvisorProgressBarGauge()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Non-positive values make Draw use half the width as the radius.
    /// </summary>
    public static readonly DependencyProperty RadiusProperty =
        DependencyProperty.Register(nameof(Radius), typeof(double), typeof(TrustedAdvisorProgressBarGauge),
            new PropertyMetadata(0.0, OnGaugePropertyChanged));
    public double Radius
    {
        get => (double)GetValue(RadiusProperty);
        set => SetValue(RadiusProperty, value);
    }

    public static readonly DependencyProperty StrokeThicknessProperty =
        DependencyProperty.Register(nameof(StrokeThickness), typeof(double), typeof(TrustedAdvisorProgressBarGauge),
            new PropertyMetadata(DEFAULT_STROKE_THICKNESS, OnGaugePropertyChanged));
    public double StrokeThickness
    {
        get => (double)GetValue(StrokeThicknessProperty);
        set => SetValue(StrokeThicknessProperty, value);
    }

    public static readonly DependencyProperty ProgressBackgroundProperty =
        DependencyProperty.Register(nameof(ProgressBackground), typeof(Brush), typeof(TrustedAdvisorProgressBarGauge),
            new PropertyMetadata(null, OnGaugePropertyChanged));
    /// <summary>
    /// Passed to DrawOverlay as the fill; the band path has no stroke, so a null brush leaves it
    /// unpainted.
    /// </summary>
    public Brush? ProgressBackground
    {
        get => (Brush?)GetValue(ProgressBackgroundProperty);
        set => SetValue(ProgressBackgroundProperty, value);
    }

    private static void OnGaugePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is TrustedAdvisorProgressBarGauge gauge)
        {
            gauge.Draw();
        }
    }

    /// <summary>
    /// Draws the full 0–270° background and the inner ring, with no score. With no Loaded handler,
    /// it draws only when Radius, StrokeThickness or ProgressBackground changes and a size is known from
    /// Width/Height or ActualWidth/ActualHeight.
    /// </summary>
    private void Draw()
    {
        double width = !double.IsNaN(Width) ? Width : ActualWidth;
        double height = !double.IsNaN(Height) ? Height : ActualHeight;

        if (double.IsNaN(width) || double.IsNaN(height) || width == 0 || height == 0) return;

        // Clears old paths, so each draw leaves only the new band in GaugeContainer.
        GaugeContainer.Children.Clear();

        // Example: Width and Height 120 with Radius 0 and StrokeThickness 16 give origin (60, 60),
        // radius 60, inner radius 48 and an inner arc of radius 38.
        _origin = new Point { X = width / 2.0, Y = height / 2.0 };
        _gaugeRadius = !double.IsNaN(Radius) && Radius > 0 ? Radius : width / 2.0;
        double radiusOffset = !double.IsNaN(StrokeThickness) ? StrokeThickness : DEFAULT_STROKE_THICKNESS;
        radiusOffset -= 4;
        _gaugeInnerRadius = _gaugeRadius - radiusOffset;

        DrawInnerPath(_origin, _gaugeInnerRadius - 10); // 10 instead radiusOffset * 2 because it has bit larger radius, make sure overlay will not hide it
        DrawOverlay(_origin, _gaugeRadius, _gaugeInnerRadius, ProgressBackground!, START_ANGLE, END_ANGLE);
    }

    /// <summary>
    /// Replaces InnerPath's geometry with one clockwise arc from 0° to 270°; the large-arc flag
    /// picks the 270° way round rather than the 90° one.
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
    /// Outlines the band as an outer arc, an end edge, an inner arc back and a start edge. The 1×1
    /// edge arcs are scaled by WPF to half circles across the band, giving round ends. For 0→270
    /// the 270° span sets every large-arc flag.
    /// </summary>
    private void DrawOverlay(Point origin, double radius, double innerRadius, Brush brush, double startAngle, double endAngle)
    {
        if (_progressPath != null)
        {
            GaugeContainer.Children.Remove(_progressPath);
        }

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
        // Always clockwise here, the same sweep as the end edge.
        var closingLine = new ArcSegment
        {
            Point = GetCircumferencePoint(startAngle, radius, origin),
            Size = new Size(1, 1),
            SweepDirection = SweepDirection.Clockwise,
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
    /// Angle 0 maps to 135° on screen; for example, radius 60 at origin (60, 60) gives about (17.6,
    /// 102.4).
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
}
