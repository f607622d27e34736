/* Stands in for expclass.dll, an outside C++ DLL exporting class MyClass (one int): its
   constructor MyClass(int) and int GetX(). ThisCall on x86-64/Arm is the plain C convention with
   this as the first argument. GNU ld reads "@" in a symbol name as a version, so the decorated
   names cannot be exported here; 030's App.config maps them to these names with <dllentry>. */
typedef struct MyClass { int x; } MyClass;

MyClass *MyClass_ctor(MyClass *this, int x)
{
    this->x = x;
    return this;
}

int MyClass_GetX(MyClass *this)
{
    return this->x;
}
