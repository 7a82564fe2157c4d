// Small working replacement for OBJImporter: reads an OBJ's v and f lines and its MTL's Kd colour into a GameObject
// with a MeshFilter and a MeshRenderer. Faces of more than three corners are cut into triangles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace OBJImporter
{
    public class OBJLoader
    {
        public GameObject Load(Stream obj, Stream mtl)
        {
            var vertices = new List<Vector3>();
            var triangles = new List<int>();
            foreach (var p in Lines(obj))
            {
                if (p[0] == "v") vertices.Add(new Vector3(Number(p[1]), Number(p[2]), Number(p[3])));
                if (p[0] != "f") continue;
                var corners = p.Skip(1).Select(s => int.Parse(s.Split('/')[0])).Select(i => i < 0 ? vertices.Count + i : i - 1).ToArray();
                for (int k = 1; k + 1 < corners.Length; k++) triangles.AddRange(new[] { corners[0], corners[k], corners[k + 1] });
            }
            var material = new Material(Shader.Find("Standard"));
            foreach (var p in Lines(mtl))
            {
                if (p[0] == "newmtl") material.name = p[1];
                if (p[0] == "Kd") material.color = new Color(Number(p[1]), Number(p[2]), Number(p[3]));
            }
            var g = new GameObject(material.name);
            g.AddComponent<MeshFilter>().mesh = new Mesh { vertices = vertices.ToArray(), triangles = triangles.ToArray() };
            g.AddComponent<MeshRenderer>().materials = new[] { material };
            return g;
        }

        static IEnumerable<string[]> Lines(Stream stream) =>
            new StreamReader(stream).ReadToEnd().Split('\n').Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).Where(p => p.Length > 0);

        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    }
}
