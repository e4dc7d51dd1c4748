using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Makes the binary tables the game reads (BinaryFormatter graphs, as the game's own build
/// pipeline wrote them) from their plain sources in the resource folder:
///   src/Text.txt    → Text.bytes: one text a line, "id&lt;TAB&gt;text" ("\n" stands for a line break)
///   src/Configs.txt → Configs.bytes: the tables of com.syvanex.data, keyed by their *Mgr type.
///     A line "[RoleMgr]" starts a table (or "[XxxMgr.Field]" for a manager with several lists),
///     the next line names the row fields, each further line is a row; cells are tab-separated,
///     arrays and lists comma-separated. Every table without rows in the source is written empty. A
///     manager holding one object instead of a list ("[GlobalConfigMgr.GlobalConfig]") takes one
///     row, whose header may name the fields of its parts ("GameUISettings.FontSize").
/// Lines starting with '#' are comments. A file is made again when its source or the game's
/// assembly is newer.
/// </summary>
public static class DataMaker
{
    public static void Make(string root)
    {
        MakeIfStale(Path.Combine(root, "src", "Text.txt"), Path.Combine(root, "Text.bytes"), MakeText);
        MakeIfStale(Path.Combine(root, "src", "Configs.txt"), Path.Combine(root, "Configs.bytes"), MakeConfigs);
    }

    static void MakeIfStale(string source, string target, Func<string[], object> make)
    {
        DateTime made = File.Exists(target) ? File.GetLastWriteTimeUtc(target) : DateTime.MinValue;
        if (made > File.GetLastWriteTimeUtc(source) && made > File.GetLastWriteTimeUtc(typeof(TextMgr).Assembly.Location))
            return;
        var lines = File.ReadAllLines(source).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).ToArray();
        object tables = make(lines);
        using (var file = File.Create(target))
            new BinaryFormatter().Serialize(file, tables);
        Console.WriteLine("made " + target + " from " + source);
    }

    static object MakeText(string[] lines)
    {
        var rows = new List<TextMgr.Entry>();
        foreach (var line in lines)
        {
            string[] cells = line.Split(new[] { '\t' }, 2);
            rows.Add(new TextMgr.Entry { id = int.Parse(cells[0]), text = cells.Length > 1 ? cells[1].Replace("\\n", "\n") : "" });
        }
        return new TextMgr { Text = rows };
    }

    static object MakeConfigs(string[] lines)
    {
        var tables = new Dictionary<Type, object>();
        foreach (var type in typeof(TextMgr).Assembly.GetTypes())
        {
            if (type.Namespace != "com.syvanex.data" || !type.Name.EndsWith("Mgr") || !type.IsSerializable || type.GetConstructor(Type.EmptyTypes) == null)
                continue;
            var table = Empty(type);
            foreach (var field in ListFields(type))
                field.SetValue(table, Activator.CreateInstance(typeof(List<>).MakeGenericType(RowType(field))));
            tables[type] = table;
        }

        IList rows = null;
        object single = null;
        Type rowType = null;
        string[] header = null;
        foreach (var line in lines)
        {
            if (line.StartsWith("["))
            {
                string[] name = line.Trim('[', ']', ' ').Split('.');
                var type = tables.Keys.FirstOrDefault(t => t.Name == name[0]) ?? throw new FormatException("no table " + name[0]);
                var field = ListFields(type).Concat(PartFields(type)).First(f => name.Length == 1 || f.Name == name[1]);
                rows = field.GetValue(tables[type]) as IList;
                single = rows == null ? field.GetValue(tables[type]) : null;
                rowType = rows != null ? RowType(field) : field.FieldType;
                header = null;
            }
            else if (header == null)
                header = line.Split('\t');
            else
            {
                var row = single ?? Activator.CreateInstance(rowType);
                string[] cells = line.Split('\t');
                for (int i = 0; i < header.Length && i < cells.Length; i++)
                {
                    object owner = row;
                    string[] path = header[i].Split('.');
                    for (int j = 0; j < path.Length - 1; j++)
                        owner = owner.GetType().GetField(path[j]).GetValue(owner);
                    var field = owner.GetType().GetField(path[path.Length - 1]) ?? throw new FormatException(rowType.Name + " has no field " + header[i]);
                    field.SetValue(owner, Value(cells[i], field.FieldType));
                }
                rows?.Add(row);
            }
        }
        return tables;
    }

    /// <summary>
    /// The object fields of a manager or of its parts: classes of the tables, not lists or text.
    /// </summary>
    static IEnumerable<FieldInfo> PartFields(Type type)
    {
        return type.GetFields().Where(f => f.FieldType.IsClass && f.FieldType.IsSerializable && f.FieldType != typeof(string)
            && !typeof(IEnumerable).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null);
    }

    static object Empty(Type type)
    {
        var part = Activator.CreateInstance(type);
        foreach (var field in PartFields(type))
            field.SetValue(part, Empty(field.FieldType));
        return part;
    }

    static IEnumerable<FieldInfo> ListFields(Type type)
    {
        return type.GetFields().Where(f => f.FieldType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(f.FieldType));
    }

    static Type RowType(FieldInfo field)
    {
        return field.FieldType.GetGenericArguments()[0];
    }

    static object Value(string cell, Type type)
    {
        if (type == typeof(string))
            return cell;
        if (cell.Length == 0)
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>);
        if (type.IsArray || list)
        {
            Type item = list ? type.GetGenericArguments()[0] : type.GetElementType();
            string[] items = cell.Split(',');
            var array = Array.CreateInstance(item, items.Length);
            for (int i = 0; i < items.Length; i++)
                array.SetValue(Value(items[i].Trim(), item), i);
            return list ? Activator.CreateInstance(typeof(List<>).MakeGenericType(item), array) : array;
        }
        if (type.IsEnum)
            return Enum.Parse(type, cell);
        return Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
    }
}
