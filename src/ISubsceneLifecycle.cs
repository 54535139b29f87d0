/*
 * Coroutine hooks run around showing and hiding a subscene.
 */
using System.Collections;

public interface ISubsceneLifecycle
{
    IEnumerator onBeforeShow();
    IEnumerator onAfterShow();
    IEnumerator onBeforeHide();
    IEnumerator onAfterHide();
}
