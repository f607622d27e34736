/* Stands in for the C++ runtime's _CxxThrowException (vcruntime140.dll / msvcrt.dll): a C++ throw
   that reaches managed code arrives there as System.Runtime.InteropServices.SEHException, so this
   raises that exception through the embedding API of the Mono that loaded it. */
typedef struct _MonoImage MonoImage;
typedef struct _MonoException MonoException;
extern MonoImage *mono_get_corlib(void);
extern MonoException *mono_exception_from_name(MonoImage *image, const char *name_space, const char *name);
extern void mono_raise_exception(MonoException *ex);

void _CxxThrowException(void *exceptionObject, void *throwInfo)
{
    mono_raise_exception(mono_exception_from_name(mono_get_corlib(), "System.Runtime.InteropServices", "SEHException"));
}
