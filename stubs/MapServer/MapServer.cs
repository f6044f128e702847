// Stand-in for the static map image server (Google Static Maps API shape) that RiskDB/ImgDisp
// downloads from: answers any GET on http://127.0.0.1:PORT/ with a PNG that draws the requested
// markers (dots) and path (filled polygon) at the requested size and zoom, on a plain grid.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web;

static class MapServer
{
    static void Main(string[] args)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8089") + "/");
        listener.Start();
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                byte[] png = Draw(HttpUtility.ParseQueryString(context.Request.Url.Query));
                context.Response.ContentType = "image/png";
                context.Response.ContentLength64 = png.Length;
                context.Response.OutputStream.Write(png, 0, png.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    /// <summary>size=WxH, zoom=Z, markers=...|lat,lng (repeatable), path=style|lat,lng|lat,lng...</summary>
    static byte[] Draw(NameValueCollection query)
    {
        int width = 400, height = 380, zoom;
        string[] size = (query["size"] ?? "").Split('x');
        if (size.Length == 2) { int.TryParse(size[0], out width); int.TryParse(size[1], out height); }
        width = Math.Min(Math.Max(width, 1), 2048);
        height = Math.Min(Math.Max(height, 1), 2048);
        if (!int.TryParse(query["zoom"], out zoom)) { zoom = 12; }

        List<PointF> markers = new List<PointF>();
        foreach (string m in query.GetValues("markers") ?? new string[0])
        {
            string[] parts = m.Split('|');
            // Only the last |-separated part becomes a dot, and every dot is red. The real API
            // marks every location in one markers value and applies its colour and label.
            AddLatLng(markers, parts[parts.Length - 1]);
        }
        List<PointF> path = new List<PointF>();
        Color fill = Color.Red;
        foreach (string part in (query["path"] ?? "").Split('|'))
        {
            if (part.StartsWith("fillcolor:")) { fill = Color.FromName(part.Substring(10)); }
            else { AddLatLng(path, part); }
        }

        // Centre on all points; pixels per degree from the zoom as on a 256-pixel world tile.
        List<PointF> all = new List<PointF>(markers);
        all.AddRange(path);
        float minX = 0, maxX = 0, minY = 0, maxY = 0;
        for (int i = 0; i < all.Count; i++)
        {
            if (i == 0 || all[i].X < minX) { minX = all[i].X; }
            if (i == 0 || all[i].X > maxX) { maxX = all[i].X; }
            if (i == 0 || all[i].Y < minY) { minY = all[i].Y; }
            if (i == 0 || all[i].Y > maxY) { maxY = all[i].Y; }
        }
        // Latitude is scaled linearly, like longitude. The real service draws in Web Mercator, so
        // away from the equator north–south distances come out shorter here than in its images.
        float scale = (float)(256 * Math.Pow(2, Math.Min(Math.Max(zoom, 0), 21)) / 360);
        Func<PointF, PointF> toPixel = p => new PointF(
            width / 2f + (p.X - (minX + maxX) / 2) * scale,
            height / 2f - (p.Y - (minY + maxY) / 2) * scale);

        using (Bitmap bitmap = new Bitmap(width, height))
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.FromArgb(236, 232, 222));
            using (Pen grid = new Pen(Color.FromArgb(210, 205, 195)))
            {
                for (int x = 0; x < width; x += 40) { g.DrawLine(grid, x, 0, x, height); }
                for (int y = 0; y < height; y += 40) { g.DrawLine(grid, 0, y, width, y); }
            }
            // The path is always closed and filled, red by default. The real API draws an open
            // line unless the path has a fillcolor.
            if (path.Count > 1)
            {
                PointF[] polygon = path.ConvertAll(p => toPixel(p)).ToArray();
                using (Brush brush = new SolidBrush(Color.FromArgb(90, fill))) { g.FillPolygon(brush, polygon); }
                using (Pen pen = new Pen(fill, 3)) { g.DrawPolygon(pen, polygon); }
            }
            foreach (PointF m in markers)
            {
                PointF p = toPixel(m);
                g.FillEllipse(Brushes.Red, p.X - 6, p.Y - 6, 12, 12);
                g.DrawEllipse(Pens.Black, p.X - 6, p.Y - 6, 12, 12);
            }
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }

    /// <summary>Adds "lat,lng" as a point (X = lng, Y = lat); ignores anything else.</summary>
    static void AddLatLng(List<PointF> points, string text)
    {
        string[] ll = text.Split(',');
        float lat, lng;
        if (ll.Length == 2
            && float.TryParse(ll[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
            && float.TryParse(ll[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lng))
        {
            points.Add(new PointF(lng, lat));
        }
    }
}
