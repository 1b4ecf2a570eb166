/*
 * Lightweight pair of an object ID and its type, with setters that skip equal values but raise no
 * change events. The string constructor resolves the type through
 * NavObjectTypeClass.GetObjectTypeByString. The int constructor casts directly, so an int with no
 * matching member is stored as that raw value.
 */
namespace selsanex.NavObjectEditorLibrary.NavObjectClasses {
    public class SimpleNavObject {
        private int _id;
        private NavObjectType _type;

        public int ID
        {
            get { return _id; }
            set
            {
                if (_id == value) return;
                _id = value;
            }
        }

        public NavObjectType Type
        {
            get { return _type; }
            set
            {
                if (_type == value) return;
                _type = value;
            }
        }

        public SimpleNavObject(int id, string type) {
            _id = id;
            _type = NavObjectTypeClass.GetObjectTypeByString(type);
        }

        public SimpleNavObject(int id, int type) {
            _id = id;
            _type = (NavObjectType) type;
        }
    }
}
