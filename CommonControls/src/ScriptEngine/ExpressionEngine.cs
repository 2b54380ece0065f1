/*
 * Compiles a snippet of C# or VB.NET source into a class at run time, runs it against a
 * caller-supplied object and returns the result as text. Evaluate looks up an assembly in
 * AssemblyCache by the source text and, on a miss, calls Compile. Compile wraps the snippet in a
 * CodeDOM class EvalCode._EvalCode, references the loaded assemblies and compiles it with the
 * chosen provider, throwing ApplicationException on compile errors. Evaluate then creates that
 * class by reflection and invokes its Evaluate method. When CodeOutputEvent has subscribers, it
 * receives the generated C# source before compilation.
 */
using System;
using System.Linq;
using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic;
using System.Reflection;
using System.IO;
using System.Collections;

namespace CommonControls.ScriptEngine
{
    public partial class ExpressionEngine
    {
        /// <summary>
        /// Raised from Compile with the original snippet and the full generated C# source, and only
        /// for C# compiles.
        /// </summary>
        public static event CodeOutputHandler CodeOutputEvent;

        /// <summary>
        /// Compiles and executes an expression and returns 
        /// the result as a string.
        /// </summary>
        /// <param name="code">Source code to compile and run. 
        /// The code must return a value.</param>
        /// <param name="item">An object that is passed to the generated Evaluate method
        /// as its item parameter. Pass null if you are not referencing anything.</param>
        /// <param name="language">The language the code is written in.</param>
        /// <returns>The string form of the value returned by the code.</returns>
        public static string Evaluate(string code,
            object item,
            CodeLanguage language)
        {
            Assembly loAssembly;
            // The cache key is just the snippet text, so a second call with the same text reuses
            // the assembly compiled by the first call.
            string lcCacheKey = code;

            if (AssemblyCache.ContainsKey(lcCacheKey))
                loAssembly = AssemblyCache.GetAssembly(lcCacheKey);
            else
            {
                loAssembly = Compile(code,
                      item,
                      language);
                AssemblyCache.Add(loAssembly, lcCacheKey);
            }

            // The generated class is declared inside the EvalCode namespace, so it is looked up
            // by its namespace-qualified name.
            var type = loAssembly.GetType("EvalCode._EvalCode");
            // The generated Evaluate is an instance method, so an object of the class is created
            // on every call, including cache hits.
            var instance = Activator.CreateInstance(type);

            var miCompute = type.GetMethod("Evaluate");

            // The caller's item becomes the single argument matching the generated "item"
            // parameter, and the returned object's ToString supplies the string result.
            return miCompute.Invoke(instance, new[] {item}).ToString();
        }

        /// <summary>
        /// Internal method that compiles an expression into
        /// an internal type.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private static Assembly Compile(string code,
               object item,
               CodeLanguage language)
        {
            // The class name here and the namespace "EvalCode" set below must match the name
            // Evaluate passes to GetType.
            CodeTypeDeclaration tempClass = new CodeTypeDeclaration("_EvalCode");
            tempClass.IsClass = true;

            CodeMemberMethod EvaluateMethod = new CodeMemberMethod();
            EvaluateMethod.Name = "Evaluate";
            EvaluateMethod.Attributes = MemberAttributes.Public;
            EvaluateMethod.ReturnType = new CodeTypeReference(typeof(object));
            // Naming the parameter "item" lets the snippet refer to the passed object, for example
            // "return item".
            EvaluateMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object),"item"));

            // The snippet becomes the whole method body. The C# generator emits it as an
            // expression statement with a trailing semicolon, so "return 2 * 21" becomes "return 2
            // * 21;" and Evaluate returns "42".
            EvaluateMethod.Statements.Add(new CodeSnippetExpression(code));
            tempClass.Members.Add(EvaluateMethod);

            // Adds a private static string field that the Value property below reads.
            tempClass.Members.Add(CreateField("_Value", typeof(string), MemberAttributes.Private | MemberAttributes.Static));
            string lcGetter = "return _Value";
            // The getter body is the snippet "return _Value", completed by the generator's
            // semicolon. The setter snippet is an empty string.
            tempClass.Members.Add(CreateProperty("Value", typeof(string), lcGetter, "", MemberAttributes.Public | MemberAttributes.Static));

            CodeCompileUnit compileUnit = new CodeCompileUnit();
            CodeNamespace nmspace = new CodeNamespace("EvalCode");
            nmspace.Imports.Add(new CodeNamespaceImport("System"));

            // These imports let the snippet use types from these namespaces without qualifying
            // them. They resolve only through the references gathered below.
            nmspace.Imports.Add(new CodeNamespaceImport("System.Windows.Forms"));
            nmspace.Imports.Add(new CodeNamespaceImport("System.Windows"));
            nmspace.Imports.Add(new CodeNamespaceImport("System.Text"));
            nmspace.Imports.Add(new CodeNamespaceImport("System.IO"));
            nmspace.Imports.Add(new CodeNamespaceImport("System.Collections.Generic"));

            nmspace.Types.Add(tempClass);
            compileUnit.Namespaces.Add(nmspace);

            var oParam = new CompilerParameters();

            // With GenerateInMemory false, the compiler writes the assembly to a file, and
            // CompiledAssembly loads it from there.
            oParam.GenerateInMemory = false;

            var lnAssemblies = new ArrayList();
            lnAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            foreach (Assembly loLoaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    // Reading Location can throw, for example for dynamic assemblies, and the
                    // empty catch then skips that assembly.
                    lnAssemblies.Add(loLoaded.Location);
                }
                catch { }
            }

            foreach (string lcAssembly in lnAssemblies)
            {
                try
                {
                    oParam.ReferencedAssemblies.Add(lcAssembly);
                }
                catch { }
            }
            // System.dll is added by name, apart from the location list.
            oParam.ReferencedAssemblies.Add("System.dll");

            CodeDomProvider provider = null;
            // A language value other than these two leaves provider null, which the check below
            // turns into an exception.
            switch (language)
            {
                case CodeLanguage.CSharp:
                        provider = new CSharpCodeProvider();
                    break;
                case CodeLanguage.VBNet:
                        provider = new VBCodeProvider();
                    break;
            }

            if (provider == null)
                throw new ApplicationException("Couldn't create compile provider.");

            if (CodeOutputEvent != null && language == CodeLanguage.CSharp)
            {
                CodeGeneratorOptions options = new CodeGeneratorOptions();
                options.BlankLinesBetweenMembers = false;
                options.IndentString = "    ";

                var writer = new StringWriter();
                try
                {
                    // Generates the source text only to pass it to subscribers. Compilation below
                    // works from the CodeDOM graph itself.
                    provider.GenerateCodeFromCompileUnit(compileUnit, writer, options);
                    writer.Flush();
                }
                finally
                {
                    writer.Close();
                }

                CodeOutputEvent(code, writer.GetStringBuilder().ToString());
            }

            // Compiles the single compile unit with the gathered references.
            var cr = provider.CompileAssemblyFromDom(oParam,
                                                     new[] { compileUnit });

            if (cr.Errors.HasErrors)
            {
                var lcErrorMsg = string.Empty;
                foreach (CompilerError ce in cr.Errors)
                {
                    // Errors are joined one per line as "line: message", e.g. "7: ; expected".
                    // Warnings stand in Errors too and are listed beside the errors.
                    if (lcErrorMsg != string.Empty)
                        lcErrorMsg += "\r\n";
                    lcErrorMsg += ce.Line.ToString() +
                                  ": " + ce.ErrorText;
                }
                // All collected lines go into one exception, so the caller sees every error from
                // this compile at once.
                throw new ApplicationException("Compile Error Occurred calling Evaluate():" + lcErrorMsg);
            }
            return cr.CompiledAssembly;
        }


        /// <summary>
        /// Adds the locations of all assemblies referenced by an assembly,
        /// and of their references in turn, to the list.
        /// </summary>
        /// <param name="lnAssemblies"></param>
        /// <param name="loAssembly"></param>
        private static void AddAssemblyAndDependencies(ArrayList lnAssemblies, Assembly loAssembly)
        {
            // Each referenced assembly is loaded by full name, so a reference that cannot be
            // loaded lets the exception escape.
            foreach (AssemblyName oAsmName in loAssembly.GetReferencedAssemblies())
            {
                var loRefAsm = Assembly.Load(oAsmName.FullName);
                // Skipping a location already in the list stops the recursion from revisiting an
                // assembly reached by two paths or through a cycle.
                if (lnAssemblies.Contains(loRefAsm.Location))
                    continue;

                lnAssemblies.Add(loRefAsm.Location);
                AddAssemblyAndDependencies(lnAssemblies, loRefAsm);
            }
        }

        /// <summary>
        /// Same as the Type overload below, but the field's type is given by name.
        /// </summary>
        private static CodeMemberField CreateField(string name, string typeName, MemberAttributes attributes)
        {
            return new CodeMemberField(typeName, name) { Attributes = attributes };
        }

        private static CodeMemberField CreateField(string name, Type type, MemberAttributes attributes)
        {
            CodeMemberField field = new CodeMemberField(type, name);
            field.Attributes = attributes;
            return field;
        }

        /// <summary>
        /// Builds a public property whose getter returns this.fieldName and whose setter assigns
        /// the incoming value to it, so it only works for an instance field.
        /// </summary>
        private static CodeMemberProperty CreateProperty(string name, string fieldName, Type type)
        {
            CodeMemberProperty property = new CodeMemberProperty();
            property.Name = name;
            property.Comments.Add(new CodeCommentStatement(string.Format("Property {0}", name)));
            property.Attributes = MemberAttributes.Public;
            property.Type = new CodeTypeReference(type);

            property.HasGet = true;
            property.GetStatements.Add(new CodeMethodReturnStatement(
                new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), fieldName)));

            property.HasSet = true;
            property.SetStatements.Add(new CodeAssignStatement(
                new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), fieldName),
                new CodePropertySetValueReferenceExpression()));

            return property;
        }

        /// <summary>
        /// Getter and setter bodies are raw snippets emitted as written, so each must be valid in
        /// the target language. An empty setter string gives an empty statement.
        /// </summary>
        private static CodeMemberProperty CreateProperty(string name, Type type, string getter, string setter, MemberAttributes attributes)
        {
            CodeMemberProperty property = new CodeMemberProperty();
            property.Name = name;
            property.Comments.Add(new CodeCommentStatement(string.Format("Property {0}", name)));
            property.Attributes = attributes;
            property.Type = new CodeTypeReference(type);

            property.HasGet = true;
            property.GetStatements.Add(new CodeSnippetExpression(getter));

            property.HasSet = true;
            property.SetStatements.Add(new CodeSnippetExpression(setter));

            return property;
        }
    }
}
