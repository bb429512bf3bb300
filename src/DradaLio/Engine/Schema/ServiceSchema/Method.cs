/*
 * Describes a schema method of a Class: its parameters, return type and generation flags.
 * ReturnType maps the reflected name System.Void to void. HasReturnType and GetTextForNonVoid
 * build on that mapping so a template emits text only for methods that return a value.
 * NotInBaseBiz checks the method name against a fixed list of base names.
 */
using System.Linq;

namespace DradaLio.Engine.Schema.ServiceSchema
{
    public class Method : SchemaElement
    {
        /// <summary>
        /// Names checked by NotInBaseBiz; the match is exact and case-sensitive, so a method with
        /// one of these names counts as listed whatever its parameters.
        /// </summary>
        private static readonly string[] _methodsInBaseBiz = new string[]{"ToString", "Equals", "GetHashCode", "GetType", "Create", 
                                                                 "Get", "GetSingle", "GetPaged", "GetCount", "GetFirst",
                                                                 "GetLast", "Insert", "InsertMany", "Update", "UpdateMany", "Delete", "DeleteMany"};

        /// <summary>
        /// This constructor leaves ReturnType null and every flag false, so HasReturnType is true,
        /// because null is not equal to void.
        /// </summary>
        public Method(string name, Class @class)
            : base(name)
        {
            Class = @class;
            Parameters = new System.Collections.Generic.List<Parameter>();
        }

        public Class Class { get; private set; }
        public System.Collections.Generic.List<Parameter> Parameters { get; private set; }

        public Method(string name, Class @class, string returnType, bool forService, bool forCache, bool forAsync, bool forCustomBiz, bool byFk, bool noAuthorization, bool isVirtual, bool isPublic)
            : base(name)
        {
            Class = @class;
            Parameters = new System.Collections.Generic.List<Parameter>();
            _returnType = returnType;

            ForService = forService;
            ForCache = forCache;
            ForAsync = forAsync;
            ForCustomBiz = forCustomBiz;
            ByFK = byFk;
            NoAuthorization = noAuthorization;
            IsVirtual = isVirtual;
            IsPublic = isPublic;
        }

        private string _returnType;
        public string ReturnType
        {
            get
            {
                // Only the exact string System.Void is mapped; null or any other spelling passes
                // through unchanged.
                return _returnType == "System.Void" ? "void" : _returnType;
            }
            set { _returnType = value; }
        }

        public bool HasReturnType
        {
            get
            {
                return ReturnType != "void";
            }
        }

        public string GetTextForNonVoid(string text)
        {
            // For example, a method returning System.Void gets an empty string here, while one
            // returning Int32 gets the text unchanged.
            return HasReturnType ? text : string.Empty;
        }
	    public bool ForService { get; private set; }
        public bool ForCache { get; private set; }
        public bool ForAsync { get; private set; }
        public bool ForCustomBiz { get; private set; }
        public bool ByFK { get; private set; }
        public bool NoAuthorization { get; private set; }
        public bool IsVirtual { get; private set; }
        public bool IsPublic { get; private set; }

        public bool NotInBaseBiz { get { return !_methodsInBaseBiz.Contains(Name); } }

        public override string ToString()
        {
            return Name;
        }
    }
}
