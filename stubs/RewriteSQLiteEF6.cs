// Build-time tool (not part of the site): System.Data.SQLite.EF6 1.0.115.5 calls the internal
// SQLiteConnection.ParseConnectionString(string, bool, bool), which System.Data.SQLite 2.0.4 only has
// with a fourth bool (strict), so EF fails with MissingMethodException. This rewrites each such call
// in the dll it is given to pass false as that fourth argument. Its INSERT also reads back a new key
// with last_rows_affected(), a function of the package's own native build that Debian's libsqlite3
// lacks; SQLite's changes() gives the same count.
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

static class RewriteSQLiteEF6
{
    static void Main(string[] args)
    {
        using (var module = ModuleDefinition.ReadModule(args[0], new ReaderParameters { ReadWrite = true }))
        {
            foreach (var body in module.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody).Select(m => m.Body))
            {
                var calls = body.Instructions.Where(i => i.Operand is MethodReference r && r.Name == "ParseConnectionString" && r.Parameters.Count == 3).ToList();
                foreach (var call in calls)
                {
                    var method = (MethodReference)call.Operand;
                    if (method.Parameters.Count == 3)
                        method.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean));
                    body.GetILProcessor().InsertBefore(call, Instruction.Create(OpCodes.Ldc_I4_0));
                }
                foreach (var text in body.Instructions.Where(i => i.Operand is string s && s.Contains("last_rows_affected()")))
                    text.Operand = ((string)text.Operand).Replace("last_rows_affected()", "changes()");
            }
            module.Write();
        }
    }
}
