/*
 * Draws a doughnut ring split into one arc per nonzero value, each arc sized in proportion to its
 * value and stroked with the brush at the same index. Changing Values or Colors rebuilds every
 * shape in DrawChart. Radius, thickness and separator settings only take effect at the next such
 * rebuild. Slices start at the top and run clockwise, and one angle list supplies both the arc
 * endpoints and the separator lines, so the two stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PelvaZo.Views.CustomControls;

public partial class DoughnutChart
{
    public DoughnutChart()
    {
        InitializeComponent();
    }

    public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register(nameof(Radius), typeof(double), typeof(DoughnutChart));
    public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(nameof(StrokeThickness), typeof(double), typeof(DoughnutChart));
    public static readonly DependencyProperty SeparatorThicknessProperty = DependencyProperty.Register(nameof(SeparatorThickness), typeof(double), typeof(DoughnutChart));
    public static readonly DependencyProperty SeparatorStrokeProperty = DependencyProperty.Register(nameof(SeparatorStroke), typeof(Brush), typeof(DoughnutChart));
    /// <summary>
    /// Only Colors and Values have change callbacks that trigger a redraw.
    /// </summary>
    public static readonly DependencyProperty ColorsProperty = DependencyProperty.Register(nameof(Colors), typeof(IEnumerable<SolidColorBrush>), typeof(DoughnutChart),
        new PropertyMetadata((s, _) => ((DoughnutChart)s).DrawChart()));
    public static readonly DependencyProperty ValuesProperty = DependencyProperty.Register(nameof(Values), typeof(IEnumerable<ulong>), typeof(DoughnutChart),
        new PropertyMetadata((s, _) => ((DoughnutChart)s).DrawChart()));

    public static readonly DependencyProperty ChartContentProperty = DependencyProperty.Register(nameof(ChartContent),
        typeof(object), typeof(DoughnutChart));

    public double Radius
    {
        get => (double)GetValue(RadiusProperty);
        set
        {
            SetValue(RadiusProperty, value);
        }
    }

    public double StrokeThickness
    {
        get => (double)GetValue(StrokeThicknessProperty);
        set
        {
            SetValue(StrokeThicknessProperty, value);
        }
    }

    public double SeparatorThickness
    {
        get => (double)GetValue(SeparatorThicknessProperty);
        set
        {
            SetValue(SeparatorThicknessProperty, value);
        }
    }

    public Brush SeparatorStroke
    {
        get => (Brush)GetValue(SeparatorStrokeProperty);
        set
        {
            SetValue(SeparatorStrokeProperty, value);
        }
    }

    public IEnumerable<SolidColorBrush> Colors
    {
        get => (IEnumerable<SolidColorBrush>)GetValue(ColorsProperty);
        set
        {
            SetValue(ColorsProperty, value);
        }
    }

    public IEnumerable<ulong> Values
    {
        get => (IEnumerable<ulong>)GetValue(ValuesProperty);
        set
        {
            SetValue(ValuesProperty, value);
        }
    }

    public object ChartContent
    {
        get => GetValue(ChartContentProperty);
        set => SetValue(ChartContentProperty, value);
    }

    private void DrawChart()
    {
        // Re-adding InnerControl first keeps it at the bottom of the child list, so the ring
        // shapes added afterwards are drawn over it.
        Root.Children.Clear();
        Root.Children.Add(InnerControl);

        if (Values is null
            || Colors is null
            || !Values.Any()
            || !Colors.Any())
            return;

        // A zero total would make every angle a division by zero, so nothing is drawn.
        if (Values.Aggregate(0UL, (current, next) => current + next) == 0)
            return;

        var values = Values.ToList();
        var colors = Colors.ToList();

        // Each value needs a brush at the same index; extra brushes are ignored.
        if (colors.Count < values.Count)
            return;

        // When Width or Height is unset (NaN), the laid-out size locates the centre.
        var width = double.IsNaN(Width) ? ActualWidth : Width;
        var height = double.IsNaN(Height) ? ActualHeight : Height;

        var origin = new Point { X = width / 2, Y = height / 2 };
        DrawBackground(origin);

        var total = 0UL;

        // Walking backwards lets zero values and their brushes be removed without shifting indices
        // still to visit.
        for (var i = values.Count - 1; i >= 0; i--)
        {
            var value = values[i];
            total += value;

            if (value > 0)
                continue;

            values.RemoveAt(i);
            colors.RemoveAt(i);
        }

        // A lone value would give an arc whose start and end coincide, so a full circle is drawn
        // instead.
        if (values.Count == 1)
        {
            DrawCircle(origin, colors.First());
            return;
        }

        // Example: values 1 and 3 give total 4 and angles 90 and 270.
        var angles = values.Select(x => GetAngle(x, total)).ToList();
        var points = GetPoints(Radius, angles, origin);

        // Slice i runs clockwise from the previous boundary point to its own, and slice 0 starts
        // at the last point, the top. With angles 90 and 270, slice 0 runs from the top to the
        // right side and slice 1 from there back to the top. A slice of 180 degrees or more needs
        // the large-arc flag.
        for (var i = points.Count - 1; i >= 0; i--)
        {
            var point = points[i];
            var start = i == 0 ? points.Last() : points[i - 1];
            var value = angles[i];
            DrawPath(start, point, colors[i], value >= 180);
        }

        DrawSeparators(angles, origin);
    }

    /// <summary>
    /// Converts a value to its share of 360 degrees.
    /// </summary>
    private double GetAngle(double value, double total) => 360 / total * value;

    /// <summary>
    /// Degrees are measured from the positive x axis; with screen y pointing down, angles grow
    /// clockwise and 270 is straight up.
    /// </summary>
    private Point GetCircumferencePoint(double angle, double radius, Point origin)
    {
        var theta = angle * System.Math.PI / 180;

        var point = new Point
        {
            X = origin.X + (radius * System.Math.Cos(theta)),
            Y = origin.Y + (radius * System.Math.Sin(theta))
        };
        return point;
    }

    private List<Point> GetPoints(double radius, List<double> angles, Point origin)
    {
        var points = new List<Point>();
        // Each point marks the end of its slice, starting from 270 (the top), so after a full turn
        // the last point lands back at the top.
        var currentAngle = 270d;

        foreach (var angle in angles)
        {
            var point = GetCircumferencePoint(angle + currentAngle, radius, origin);
            currentAngle += angle;
            points.Add(point);
        }

        return points;
    }

    private void DrawCircle(Point origin, Brush brush)
    {
        var circle = new Path
        {
            StrokeLineJoin = PenLineJoin.Round,
            StrokeThickness = StrokeThickness,
            Stroke = brush,
            Data = new GeometryGroup
            {
                Children = new GeometryCollection { new EllipseGeometry(origin, Radius, Radius) }
            }
        };

        Root.Children.Add(circle);
    }

    private void DrawLine(Point start, Point origin)
    {
        var line = new Path
        {
            StrokeThickness = SeparatorThickness,
            StrokeLineJoin = PenLineJoin.Round,
            Stroke = SeparatorStroke,
            Data = new GeometryGroup
            {
                Children = new GeometryCollection { new LineGeometry(start, origin) }
            }
        };

        Root.Children.Add(line);
    }

    private void DrawSeparators(List<double> angles, Point origin)
    {
        // Each separator crosses the ring at a boundary, from one pixel outside its outer edge to
        // one pixel inside its inner edge, so it cuts through the whole stroke.
        var points = GetPoints(Radius + 1 + StrokeThickness / 2, angles, origin);
        var originPoints = GetPoints(Radius - 1 - StrokeThickness / 2, angles, origin);
        for (var i = 0; i < points.Count; i++)
        {
            DrawLine(points[i], originPoints[i]);
        }
    }

    private void DrawBackground(Point origin)
    {
        // A ring in the separator brush, wider than the slices by SeparatorThickness, sits behind
        // them and shows as a border around them.
        var path = new Path
        {
            StrokeLineJoin = PenLineJoin.Round,
            Stroke = SeparatorStroke,
            StrokeThickness = StrokeThickness + SeparatorThickness,
            Data = new GeometryGroup
            {
                Children = new GeometryCollection { new EllipseGeometry(origin, Radius, Radius) }
            }
        };

        Root.Children.Add(path);
    }

    private void DrawPath(Point start, Point end, Brush stroke, bool isLargeArc = false)
    {
        var pathSegments = new PathSegmentCollection
        {
            new ArcSegment {
                // A size equal to Radius, with both ends on the circle, makes the arc follow the
                // ring.
                Size = new Size(Radius, Radius),
                Point = end,
                IsLargeArc = isLargeArc,
                SweepDirection = SweepDirection.Clockwise }
        };

        var path = new Path
        {
            StrokeLineJoin = PenLineJoin.Round,
            Opacity = 1.0,
            StrokeThickness = StrokeThickness,
            Stroke = stroke,
            Data = new PathGeometry
            {
                Figures = new PathFigureCollection { new() { StartPoint = start, Segments = pathSegments } }
            }
        };

        Root.Children.Add(path);
    }
}
