/*
 * Gives derived context types a store of named parameters by delegating every IContext getter,
 * setter, remover and check to one private Parameters holder. Each kind of value (string, int,
 * float, bool, object) has its own Get, Add, Remove and Has method. Every call passes the name and
 * value through unchanged, so lookup, missing-name and duplicate-name behaviour all come from the
 * holder.
 */
namespace Minovo.Core.Components
{
    public abstract class BaseContext : IContext
    {
        /// <summary>
        /// Created once per context in the constructor and never replaced, so ClearAll empties this
        /// same holder instead of swapping in a new one.
        /// </summary>
        private readonly Parameters _holder;

        /// <summary>
        /// Protected because the class is abstract; every subclass constructor runs this first, so
        /// the holder exists before subclass code can add parameters.
        /// </summary>
        protected BaseContext()
        {
            _holder = new Parameters();
        }

        #region IParameters implementation

        public string GetString(string paramName)
        {
            return _holder.GetString(paramName);
        }

        public int GetInt(string paramName)
        {
            return _holder.GetInt(paramName);
        }

        public float GetFloat(string paramName)
        {
            return _holder.GetFloat(paramName);
        }

        public bool GetBool(string paramName)
        {
            return _holder.GetBool(paramName);
        }

        public object GetObject(string paramName)
        {
            return _holder.GetObject(paramName);
        }

        /// <summary>
        /// The rewrite flag defaults to false and is forwarded as given; the holder decides what
        /// happens when the name already exists.
        /// </summary>
        public void AddString(string paramName, string value, bool rewrite = false)
        {
            _holder.AddString(paramName, value, rewrite);
        }

        public void AddInt(string paramName, int value, bool rewrite = false)
        {
            _holder.AddInt(paramName, value, rewrite);
        }

        public void AddFloat(string paramName, float value, bool rewrite = false)
        {
            _holder.AddFloat(paramName, value, rewrite);
        }

        public void AddBool(string paramName, bool value, bool rewrite = false)
        {
            _holder.AddBool(paramName, value, rewrite);
        }

        public void AddObject(string paramName, object value, bool rewrite = false)
        {
            _holder.AddObject(paramName, value, rewrite);
        }

        public void RemoveString(string paramName)
        {
            _holder.RemoveString(paramName);
        }

        public void RemoveInt(string paramName)
        {
            _holder.RemoveInt(paramName);
        }

        public void RemoveFloat(string paramName)
        {
            _holder.RemoveFloat(paramName);
        }

        public void RemoveBool(string paramName)
        {
            _holder.RemoveBool(paramName);
        }

        public void RemoveObject(string paramName)
        {
            _holder.RemoveObject(paramName);
        }

        public bool HasString(string paramName)
        {
            return _holder.HasString(paramName);
        }

        public bool HasInt(string paramName)
        {
            return _holder.HasInt(paramName);
        }

        public bool HasFloat(string paramName)
        {
            return _holder.HasFloat(paramName);
        }

        public bool HasBool(string paramName)
        {
            return _holder.HasBool(paramName);
        }

        public bool HasObject(string paramName)
        {
            return _holder.HasObject(paramName);
        }

        public void ClearAll()
        {
            _holder.ClearAll();
        }

        public bool IsEmpty()
        {
            return _holder.IsEmpty();
        }

        #endregion

        /// <summary>
        /// The context's text form is exactly the holder's text form, with nothing added.
        /// </summary>
        public override string ToString()
        {
            return _holder.ToString();
        }
    }
}
