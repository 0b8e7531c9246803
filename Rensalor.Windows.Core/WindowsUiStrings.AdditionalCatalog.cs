/*
 * Registers translations for a long, fixed list of WindowsUiStringKey values by calling
 * AddAdditional once per key inside the static partial class WindowsUiStrings. Each call passes
 * the key and then four literal strings which, where they differ, read as German, Spanish, Italian
 * and Dutch in that order; no English text appears here. Many strings hold .NET composite-format
 * placeholders such as {0}, and several sentences quote the exact text of other entries, so keys
 * are tied together by wording as well as by name. The method has no branches, loops or return
 * value and runs its calls straight through in source order.
 */
namespace Rensalor.Windows.Core;

public static partial class WindowsUiStrings
{
    /// <summary>
    /// Takes no input and reads no state; its whole effect is the run of AddAdditional calls below.
    /// Inside every call the order is the key, then the German, Spanish, Italian and Dutch text, so
    /// a new entry that swaps two slots puts one language's words under another. The longer
    /// sentences address the reader as Sie in German, tú in Spanish, tu in Italian and u in Dutch,
    /// and a new sentence needs the same form to match its neighbours.
    /// </summary>
    private static void RegisterAdditionalCatalog()
    {
        // The product name fills all four slots unchanged. Prompt, Emoji, WindowsLabel, Backend
        // and several pure format strings further down also repeat one text four times, so four
        // identical arguments occur throughout this method.
        AddAdditional(WindowsUiStringKey.Brand, "Rensalor", "Rensalor", "Rensalor", "Rensalor");
        // Short button labels use the infinitive in German, Spanish and Dutch but the imperative
        // in Italian, as Abbrechen, Cancelar, Annulla and Annuleren show. Copy, Save, Delete, Add
        // and Apply follow the same pattern (Copia, Salva, Elimina, Aggiungi, Applica), so a new
        // button verb fits in by using the same forms.
        AddAdditional(WindowsUiStringKey.Cancel, "Abbrechen", "Cancelar", "Annulla", "Annuleren");
        AddAdditional(WindowsUiStringKey.Copy, "Kopieren", "Copiar", "Copia", "Kopiëren");
        AddAdditional(WindowsUiStringKey.Save, "Speichern", "Guardar", "Salva", "Opslaan");
        AddAdditional(WindowsUiStringKey.Delete, "Löschen", "Eliminar", "Elimina", "Verwijderen");
        AddAdditional(WindowsUiStringKey.Add, "Hinzufügen", "Añadir", "Aggiungi", "Toevoegen");
        // Update carries the words for change (Ändern, Modificar, Modifica, Wijzigen), not for
        // refresh, which lives under Refresh. The Italian slot is the same Modifica that Edit
        // uses, so in Italian these two keys produce identical labels and cannot be told apart by
        // their text.
        AddAdditional(WindowsUiStringKey.Update, "Ändern", "Modificar", "Modifica", "Wijzigen");
        AddAdditional(WindowsUiStringKey.Remove, "Entfernen", "Quitar", "Rimuovi", "Weghalen");
        AddAdditional(WindowsUiStringKey.Reset, "Zurücksetzen", "Restablecer", "Reimposta", "Resetten");
        AddAdditional(WindowsUiStringKey.Apply, "Anwenden", "Aplicar", "Applica", "Toepassen");
        AddAdditional(WindowsUiStringKey.New, "Neu", "Nuevo", "Nuovo", "Nieuw");
        AddAdditional(WindowsUiStringKey.Refresh, "Aktualisieren", "Actualizar", "Aggiorna", "Vernieuwen");
        AddAdditional(WindowsUiStringKey.Hide, "Ausblenden", "Ocultar", "Nascondi", "Verbergen");
        // German and Dutch share the spelling Starten here, and Stop gets Stoppen in both; these
        // are the normal spellings in both languages.
        AddAdditional(WindowsUiStringKey.Start, "Starten", "Iniciar", "Avvia", "Starten");
        AddAdditional(WindowsUiStringKey.Play, "Abspielen", "Reproducir", "Riproduci", "Afspelen");
        // The Stop label is quoted inside VoiceDetectionHint, which names the floating button
        // Stoppen, Detener, Ferma and Stoppen. Rewording this label in one language without
        // editing that hint would leave the hint naming a button by text it no longer shows.
        AddAdditional(WindowsUiStringKey.Stop, "Stoppen", "Detener", "Ferma", "Stoppen");
        AddAdditional(
            WindowsUiStringKey.Edit,
            "Bearbeiten",
            "Editar",
            "Modifica",
            "Bewerken"
        );
        AddAdditional(
            WindowsUiStringKey.Skip,
            "Überspringen",
            "Omitir",
            "Salta",
            "Overslaan"
        );
        AddAdditional(
            WindowsUiStringKey.Continue,
            "Weiter",
            "Continuar",
            "Continua",
            "Doorgaan"
        );
        // A bare conjunction with no spaces or punctuation around it; the Spanish and Italian
        // slots are the single letter o. Any spacing around it has to come from the text it is
        // placed between, because none is stored here.
        AddAdditional(
            WindowsUiStringKey.OrSeparator,
            "oder",
            "o",
            "o",
            "of"
        );
        AddAdditional(
            WindowsUiStringKey.GotIt,
            "Verstanden",
            "Entendido",
            "Capito",
            "Begrepen"
        );
        // The Spanish slot opens with an inverted exclamation mark and closes with a normal one,
        // as Spanish requires; the other three only end with one. A reworded Spanish label needs
        // both marks kept as a pair.
        AddAdditional(
            WindowsUiStringKey.TryIt,
            "Ausprobieren!",
            "¡Probar!",
            "Provalo!",
            "Probeer het!"
        );
        AddAdditional(
            WindowsUiStringKey.NotNow,
            "Nicht jetzt",
            "Ahora no",
            "Non ora",
            "Niet nu"
        );
        // German writes E-Mail and Dutch E-mail, while Spanish and Italian write Email.
        // ContinueWithEmail, EnterValidEmail, ConfirmAccountEmail and the magic-link texts reuse
        // the same spellings, so a spelling change here leaves those sentences to edit for a
        // consistent look.
        AddAdditional(
            WindowsUiStringKey.Email,
            "E-Mail",
            "Email",
            "Email",
            "E-mail"
        );
        AddAdditional(
            WindowsUiStringKey.Name,
            "Name",
            "Nombre",
            "Nome",
            "Naam"
        );
        // Prompt keeps the same word in all four slots, and CustomActionsHint,
        // CustomActionsEmptyState and NameAndPromptRequired use that same word in their sentences.
        AddAdditional(
            WindowsUiStringKey.Prompt,
            "Prompt",
            "Prompt",
            "Prompt",
            "Prompt"
        );
        AddAdditional(
            WindowsUiStringKey.Emoji,
            "Emoji",
            "Emoji",
            "Emoji",
            "Emoji"
        );
        // Input and Output supply the names Eingabe/Ausgabe, Entrada/Salida, Ingresso/Uscita and
        // Invoer/Uitvoer that FloatingBarLanguageHint quotes word for word. Renaming either label
        // in one language means rewriting that hint in the same language.
        AddAdditional(
            WindowsUiStringKey.Input,
            "Eingabe",
            "Entrada",
            "Ingresso",
            "Invoer"
        );
        AddAdditional(
            WindowsUiStringKey.Output,
            "Ausgabe",
            "Salida",
            "Uscita",
            "Uitvoer"
        );
        // The app name sits first in German and Dutch but last in Spanish and Italian (Ajustes de
        // …, Impostazioni …), so each title is stored as a complete phrase per language instead of
        // the name plus SettingsSubtitle.
        AddAdditional(
            WindowsUiStringKey.SettingsWindowTitle,
            "Rensalor Einstellungen",
            "Ajustes de Rensalor",
            "Impostazioni Rensalor",
            "Rensalor Instellingen"
        );
        AddAdditional(
            WindowsUiStringKey.SettingsSubtitle,
            "Einstellungen",
            "Ajustes",
            "Impostazioni",
            "Instellingen"
        );
        // TabCore through TabInsights are the five tab labels in one block. The Actions tab text
        // equals ActionsUsage and ActionsTitle in every slot, so those three keys read the same in
        // each language even though each call passes its own literals.
        AddAdditional(
            WindowsUiStringKey.TabCore,
            "Einrichtung",
            "Configuración",
            "Configurazione",
            "Instellen"
        );
        AddAdditional(
            WindowsUiStringKey.TabDictation,
            "Diktat",
            "Dictado",
            "Dettatura",
            "Dicteren"
        );
        AddAdditional(
            WindowsUiStringKey.TabActions,
            "Aktionen",
            "Acciones",
            "Azioni",
            "Acties"
        );
        AddAdditional(
            WindowsUiStringKey.TabPersonalize,
            "Personalisierung",
            "Personalización",
            "Personalizzazione",
            "Personalisatie"
        );
        // The Insights tab label is quoted in RecoveryPermanentError, RecoveryRetryExhausted and
        // RecoveredAvailableInInsights (in Analyse, en Análisis, in Analisi, in Inzichten). Those
        // messages send the reader to this tab, so renaming it in any language needs the same
        // rename in all three sentences. German uses Analyse where Dutch uses Inzichten, a
        // different word, and each quoting sentence matches its own language.
        AddAdditional(
            WindowsUiStringKey.TabInsights,
            "Analyse",
            "Análisis",
            "Analisi",
            "Inzichten"
        );
        AddAdditional(
            WindowsUiStringKey.DebugFolder,
            "Debug-Ordner",
            "Carpeta de depuración",
            "Cartella di debug",
            "Debugmap"
        );
        // States the press rule: one press records, two presses open actions. TriggersHint,
        // OnboardingShortcutBody, OnboardingActionsInstruction and CoachFirstTranscriptionBody
        // repeat that rule, so a change in how presses map to actions leaves all of these
        // sentences to update in four languages.
        AddAdditional(
            WindowsUiStringKey.FooterPressHint,
            "Einmal drücken zum Aufnehmen. Zweimal drücken öffnet Aktionen.",
            "Pulsa una vez para grabar. Pulsa dos veces para abrir las acciones.",
            "Premi una volta per registrare. Premi due volte per aprire le azioni.",
            "Druk eenmaal om op te nemen. Tweemaal drukken opent acties."
        );
        // Italian and Dutch both use the loanword Account, so those two slots match; the same word
        // recurs in the delete-account, accuracy and statistics sentences further down.
        AddAdditional(WindowsUiStringKey.AccountSection, "Konto", "Cuenta", "Account", "Account");
        // TranscriptionUsage has exactly the same four strings as StatusTranscribing, so a usage
        // row and a status label read alike; editing one does not change the other because each
        // call passes its own literals.
        AddAdditional(WindowsUiStringKey.TranscriptionUsage, "Transkription", "Transcripción", "Trascrizione", "Transcriptie");
        AddAdditional(WindowsUiStringKey.ActionsUsage, "Aktionen", "Acciones", "Azioni", "Acties");
        AddAdditional(WindowsUiStringKey.TranslationsUsage, "Übersetzungen", "Traducciones", "Traduzioni", "Vertalingen");
        AddAdditional(WindowsUiStringKey.ReferralLink, "Empfehlungslink", "Enlace de referido", "Link di referral", "Verwijzingslink");
        AddAdditional(WindowsUiStringKey.RefreshUsage, "Nutzung aktualisieren", "Actualizar uso", "Aggiorna utilizzo", "Gebruik vernieuwen");
        // The plan name Pro stays in English in all four languages, as it does in GoPro,
        // UpgradeBody, PlanPro and both upgrade footers, so the tier name reads the same across
        // these messages.
        AddAdditional(WindowsUiStringKey.UpgradeToPro, "Auf Pro upgraden", "Pasar a Pro", "Passa a Pro", "Upgraden naar Pro");
        AddAdditional(
            WindowsUiStringKey.ManageSubscription,
            "Abonnement verwalten",
            "Gestionar suscripción",
            "Gestisci abbonamento",
            "Abonnement beheren");
        // The sign-in provider's name stays untranslated and only the verb phrase around it
        // changes. OnboardingSignInSubtitle offers the same two routes, an emailed link or this
        // provider, in one sentence.
        AddAdditional(
            WindowsUiStringKey.ContinueWithGoogle,
            "Mit Google fortfahren",
            "Continuar con Google",
            "Continua con Google",
            "Doorgaan met Google");
        // These four strings are identical, slot by slot, to MagicLinkHeading. They are separate
        // literals, so the two keys must be edited together to keep reading the same.
        AddAdditional(
            WindowsUiStringKey.ContinueWithEmail,
            "Mit E-Mail fortfahren",
            "Continuar con el email",
            "Continua con l'email",
            "Doorgaan met e-mail");
        AddAdditional(WindowsUiStringKey.Logout, "Abmelden", "Cerrar sesión", "Esci", "Uitloggen");
        // The word for permanently moves per language: dauerhaft before the verb in German,
        // permanentemente at the end in Spanish, definitivamente before the noun in Italian.
        // DeleteAccountHeading and DeletePermanently repeat the same wording in the same
        // positions.
        AddAdditional(
            WindowsUiStringKey.DeleteAccountPermanently,
            "Konto dauerhaft löschen",
            "Eliminar cuenta permanentemente",
            "Elimina definitivamente l'account",
            "Account permanent verwijderen");
        AddAdditional(WindowsUiStringKey.GeneralSection, "Allgemein", "General", "Generale", "Algemeen");
        // LaunchAtLogin, LaunchAtLoginCheckbox and LaunchAtLoginHint give a label, a checkbox
        // sentence and an explanation. The German, Italian and Dutch checkbox texts speak in the
        // first person (ich, accedo, ik), while the Spanish one is an infinitive phrase.
        AddAdditional(WindowsUiStringKey.LaunchAtLogin, "Beim Anmelden starten", "Iniciar al acceder", "Avvia all'accesso", "Starten bij aanmelden");
        AddAdditional(
            WindowsUiStringKey.LaunchAtLoginCheckbox,
            "Rensalor starten, wenn ich mich bei Windows anmelde",
            "Iniciar Rensalor al iniciar sesión en Windows",
            "Avvia Rensalor quando accedo a Windows",
            "Rensalor starten wanneer ik me aanmeld bij Windows");
        // Says the app starts in the background at sign-in. LaunchAtLoginEnableFailed and
        // LaunchAtLoginDisableFailed further down say a failed toggle leaves the Windows startup
        // setting unchanged, and LaunchAtLoginRegistryHint names the current user's Run registry
        // key as the place to check.
        AddAdditional(
            WindowsUiStringKey.LaunchAtLoginHint,
            "Rensalor automatisch im Hintergrund starten, wenn Sie sich bei Windows anmelden.",
            "Iniciar Rensalor automáticamente en segundo plano al iniciar sesión en Windows.",
            "Avvia Rensalor automaticamente in secondo piano quando accedi a Windows.",
            "Start Rensalor automatisch op de achtergrond wanneer u zich aanmeldt bij Windows.");
        AddAdditional(WindowsUiStringKey.SoftwareUpdate, "Softwareaktualisierung", "Actualización", "Aggiornamento software", "Software-update");
        // Says alpha builds ship as manual ZIP downloads. The UpdateChannel entries further down
        // describe Stable and Beta channels, a separate route, so this sentence and the channel
        // texts are edited independently.
        AddAdditional(
            WindowsUiStringKey.AlphaManualDownloads,
            "Alpha-Versionen werden als manuelle ZIP-Downloads verteilt.",
            "Las versiones alpha se distribuyen como descargas ZIP manuales.",
            "Le versioni alpha vengono distribuite come download ZIP manuali.",
            "Alpha-builds worden verspreid als handmatige ZIP-downloads.");
        AddAdditional(WindowsUiStringKey.UpdateChannel, "Update-Kanal", "Canal de actualización", "Canale di aggiornamento", "Updatekanaal");
        AddAdditional(
            WindowsUiStringKey.CheckForUpdates,
            "Nach Updates suchen",
            "Buscar actualizaciones",
            "Verifica aggiornamenti",
            "Controleren op updates");
        AddAdditional(
            WindowsUiStringKey.UpdateAvailable,
            "Update verfügbar",
            "Actualización disponible",
            "Aggiornamento disponibile",
            "Update beschikbaar");
        // The microphone section has three states, unobserved, capture ready and needs attention,
        // each with a headline and a separate detail key. A reworded state needs its headline and
        // its detail updated together.
        AddAdditional(WindowsUiStringKey.MicrophoneSetup, "Mikrofoneinrichtung", "Configuración del micrófono", "Configurazione del microfono", "Microfooninstelling");
        AddAdditional(WindowsUiStringKey.OpenMicrophoneSettings, "Mikrofoneinstellungen öffnen", "Abrir ajustes de micrófono", "Apri impostazioni Microfono", "Microfooninstellingen openen");
        // This headline asks the reader to check privacy instead of reporting a result, which fits
        // its detail text: Windows desktop apps cannot report microphone permission, so nothing is
        // known until a recording is tried.
        AddAdditional(WindowsUiStringKey.MicrophoneUnobservedHeadline, "Mikrofondatenschutz prüfen", "Comprobar la privacidad del micrófono", "Verifica la privacy del microfono", "Microfoonprivacy controleren");
        AddAdditional(WindowsUiStringKey.MicrophoneCaptureReadyHeadline, "Mikrofonaufnahme bereit", "Captura de micrófono lista", "Acquisizione microfono pronta", "Microfoonopname gereed");
        AddAdditional(WindowsUiStringKey.MicrophoneNeedsAttentionHeadline, "Mikrofon erfordert Aufmerksamkeit", "El micrófono requiere atención", "Il microfono richiede attenzione", "Microfoon vereist aandacht");
        // Says the status refreshes only after a recording attempt and quotes the TryDictation
        // label (Diktat testen, Probar dictado, Prova una dettatura, Dictaat proberen) as a button
        // name. Renaming TryDictation in one language means editing this sentence and the two
        // detail sentences after it.
        AddAdditional(
            WindowsUiStringKey.MicrophoneUnobservedDetail,
            "Windows-Desktop-Apps können die Mikrofonberechtigung nicht melden. Dieser Status wird nach einem Aufnahmeversuch aktualisiert. Suchen Sie Rensalor im Infobereich. Drücken Sie Ihr Tastenkürzel oder Diktat testen. Wenn die Aufnahme still ist, öffnen Sie die Datenschutzeinstellungen für das Mikrofon.",
            "Las aplicaciones de escritorio de Windows no pueden indicar el permiso del micrófono. Este estado se actualiza tras un intento de grabación. Busca Rensalor en el área de notificación. Pulsa tu atajo o Probar dictado. Si la captura está en silencio, abre la configuración de privacidad del micrófono.",
            "Le app desktop Windows non possono segnalare l'autorizzazione del microfono. Questo stato si aggiorna dopo un tentativo di registrazione. Cerca Rensalor nell'area di notifica. Premi la scorciatoia o Prova una dettatura. Se l'acquisizione è silenziosa, apri le impostazioni sulla privacy del microfono.",
            "Windows-bureaublad-apps kunnen de microfoonmachtiging niet rapporteren. Deze status wordt bijgewerkt na een opnamepoging. Zoek Rensalor in het systeemvak. Druk op uw sneltoets of Dictaat proberen. Als de opname stil is, opent u de privacy-instellingen voor de microfoon.");
        // Explains that the ready state comes from observing that the microphone opened in this
        // process, not from a Windows permission API. It ends with the same retry instruction
        // quoting the TryDictation label, so the same rename rule applies.
        AddAdditional(
            WindowsUiStringKey.MicrophoneCaptureReadyDetail,
            "Rensalor hat das Mikrofon in diesem Prozess geöffnet. Das ist beobachtete Aufnahme, keine Windows-Berechtigungs-API. Wenn das Diktat später still ist, öffnen Sie die Datenschutzeinstellungen für das Mikrofon. Drücken Sie Ihr Tastenkürzel oder Diktat testen erneut.",
            "Rensalor abrió el micrófono en este proceso. Es una captura observada, no una API de permisos de Windows. Si el dictado está en silencio más tarde, abre la configuración de privacidad del micrófono. Vuelve a pulsar tu atajo o Probar dictado.",
            "Rensalor ha aperto il microfono in questo processo. Si tratta di un'acquisizione osservata, non di un'API di autorizzazione Windows. Se la dettatura è silenziosa in seguito, apri le impostazioni sulla privacy del microfono. Premi di nuovo la scorciatoia o Prova una dettatura.",
            "Rensalor heeft de microfoon in dit proces geopend. Dit is een waargenomen opname, geen Windows-machtigings-API. Als het dictaat later stil is, opent u de privacy-instellingen voor de microfoon. Druk opnieuw op uw sneltoets of Dictaat proberen.");
        // Covers capture failing before any microphone data arrived. Like the other two details it
        // ends by telling the reader to press the shortcut or the TryDictation button again, in
        // the same quoted wording.
        AddAdditional(
            WindowsUiStringKey.MicrophoneNeedsAttentionDetail,
            "Rensalor konnte kein Audio erfassen, bevor Mikrofondaten ankamen. Öffnen Sie die Windows-Datenschutzeinstellungen für das Mikrofon. Drücken Sie Ihr Tastenkürzel oder Diktat testen erneut.",
            "Rensalor no pudo capturar audio antes de que llegaran datos del micrófono. Abre la configuración de privacidad del micrófono de Windows. Vuelve a pulsar tu atajo o Probar dictado.",
            "Rensalor non è riuscito ad acquisire audio prima dell'arrivo di dati dal microfono. Apri le impostazioni Windows sulla privacy del microfono. Premi di nuovo la scorciatoia o Prova una dettatura.",
            "Rensalor kon geen audio vastleggen voordat er microfoongegevens aankwamen. Open de Windows-privacy-instellingen voor de microfoon. Druk opnieuw op uw sneltoets of Dictaat proberen.");
        AddAdditional(
            WindowsUiStringKey.MicrophonePrivacySettingsOpenFailed,
            "Windows-Datenschutzeinstellungen für das Mikrofon konnten nicht geöffnet werden.",
            "No se pudo abrir la configuración de privacidad del micrófono de Windows.",
            "Impossibile aprire le impostazioni Windows sulla privacy del microfono.",
            "Kan de Windows-privacy-instellingen voor de microfoon niet openen.");
        // This label is quoted as a button name in the three microphone detail sentences above;
        // its Italian slot includes an article (Prova una dettatura), and those sentences
        // reproduce it exactly, article included.
        AddAdditional(
            WindowsUiStringKey.TryDictation,
            "Diktat testen",
            "Probar dictado",
            "Prova una dettatura",
            "Dictaat proberen");
        // States a precise rule: finished live text replaces the editor's contents, while previews
        // and recovered recordings do not. OfflineRecoveryHint likewise says recovered text is
        // only copied and never inserted, so the two sentences agree and should change together.
        AddAdditional(
            WindowsUiStringKey.TryDictationHint,
            "Verwenden Sie hier den echten Aufnahmeauslöser, bevor Sie in eine andere App diktieren. Fertiger Live-Text ersetzt diesen Editor; Vorschauen und wiederhergestellte Aufnahmen nicht.",
            "Usa aquí el disparador real de grabación antes de dictar en otra app. El texto en vivo terminado reemplaza este editor; las vistas previas y las grabaciones recuperadas no.",
            "Usa qui il vero attivatore di registrazione prima di dettare in un'altra app. Il testo live terminato sostituisce questo editor; anteprime e registrazioni recuperate no.",
            "Gebruik hier de echte opnametrigger voordat u in een andere app dicteert. Voltooide live-tekst vervangt deze editor; voorvertoningen en herstelde opnames niet.");
        // StartRecording's text is quoted in DictationTestHint (Klicken Sie auf Aufnahme starten,
        // Haz clic en Iniciar grabación, Fai clic su Avvia registrazione, Klik op Opname starten).
        // New wording here must be copied into that hint in the same language.
        AddAdditional(
            WindowsUiStringKey.StartRecording,
            "Aufnahme starten",
            "Iniciar grabación",
            "Avvia registrazione",
            "Opname starten");
        // Uses the same verbs as the standalone Stop label (Stoppen, Detener, Ferma, Stoppen), so
        // the bare and compound labels stay recognisably linked; the Dutch and German texts put
        // the noun first.
        AddAdditional(
            WindowsUiStringKey.StopRecording,
            "Aufnahme stoppen",
            "Detener grabación",
            "Ferma registrazione",
            "Opname stoppen");
        // KI in German, IA in Spanish and Italian, AI in Dutch: each language uses its own
        // abbreviation, and the same one recurs in ContextHint, VoiceAnalysisOnHint,
        // CoachTtsDiscoveryTitle and CouldNotSaveAiProvider.
        AddAdditional(WindowsUiStringKey.AiProvider, "KI-Anbieter", "Proveedor de IA", "Fornitore IA", "AI-provider");
        // States the split: transcription and writing follow the chosen provider, while speech
        // output always uses one fixed provider. The two processing hints below repeat that split,
        // and the consent body adds that the optional mode is off by default, so all four texts
        // describe one rule and change together.
        AddAdditional(
            WindowsUiStringKey.AiProviderHint,
            "Transkription und Texte nutzen den gewählten Anbieter. Die Sprachausgabe verwendet immer Mistral.",
            "La transcripción y la redacción usan el proveedor seleccionado. La salida de voz siempre usa Mistral.",
            "Trascrizione e scrittura usano il fornitore selezionato. L'output vocale usa sempre Mistral.",
            "Transcriptie en tekst gebruiken de geselecteerde provider. Spraakuitvoer blijft altijd Mistral.");
        // The default provider's label; Spanish and Italian write the region as UE, German and
        // Dutch as EU, matching each language's abbreviation for the European Union.
        AddAdditional(WindowsUiStringKey.MistralEuProvider, "Mistral (EU)", "Mistral (UE)", "Mistral (UE)", "Mistral (EU)");
        // Opens with the word for default (Standard, Predeterminado, Predefinito, Standaard),
        // while the other provider's hint opens with the word for optional; those first words tell
        // the reader which option the text treats as the default.
        AddAdditional(
            WindowsUiStringKey.MistralProcessingHint,
            "Standard. Audio und Text werden von in der EU gehosteten Mistral-Modellen verarbeitet.",
            "Predeterminado. Mistral procesa el audio y el texto con modelos alojados en la UE.",
            "Predefinito. Audio e testo sono elaborati dai modelli Mistral ospitati nell’UE.",
            "Standaard. Audio en tekst worden verwerkt door Mistral-modellen die in de EU worden gehost.");
        AddAdditional(
            WindowsUiStringKey.OpenAIProcessingHint,
            "Optional. OpenAI verarbeitet Transkription und Texte; die Sprachausgabe nutzt weiterhin Mistral.",
            "Opcional. OpenAI procesa la transcripción y la redacción; la salida de voz sigue usando Mistral.",
            "Opzionale. OpenAI elabora trascrizione e testi; l’output vocale usa ancora Mistral.",
            "Optioneel. OpenAI verwerkt transcriptie en tekst; spraakuitvoer blijft Mistral gebruiken.");
        // Consent title and body form a pair: the title asks a yes-or-no question, and the body
        // says audio and text may leave the EU and that the mode is off by default. The Spanish
        // title carries the paired ¿ and ? marks.
        AddAdditional(WindowsUiStringKey.OpenAIConsentTitle, "OpenAI verwenden?", "¿Usar OpenAI?", "Usare OpenAI?", "OpenAI gebruiken?");
        AddAdditional(
            WindowsUiStringKey.OpenAIConsentBody,
            "Audio und Text werden zur Verarbeitung an OpenAI gesendet und können die EU verlassen. Dieser Modus ist optional und standardmäßig deaktiviert.",
            "El audio y el texto se enviarán a OpenAI para su procesamiento y pueden salir de la UE. Este modo es opcional y está desactivado por defecto.",
            "Audio e testo saranno inviati a OpenAI per l’elaborazione e potrebbero uscire dall’UE. Questa modalità è opzionale e disattivata per impostazione predefinita.",
            "Audio en tekst worden voor verwerking naar OpenAI gestuurd en kunnen de EU verlaten. Deze modus is optioneel en staat standaard uit.");
        AddAdditional(WindowsUiStringKey.SessionSection, "Sitzung", "Sesión", "Sessione", "Sessie");
        // StatusIdle to StatusFailed are single-word status labels. StatusRecording has the same
        // four strings as Recording further down, and StatusTranscribing the same as
        // TranscriptionUsage, so those pairs read identically while staying separate literals.
        AddAdditional(WindowsUiStringKey.StatusIdle, "Inaktiv", "Inactivo", "Inattivo", "Inactief");
        AddAdditional(WindowsUiStringKey.StatusRecording, "Aufnahme", "Grabando", "Registrazione", "Opname");
        AddAdditional(WindowsUiStringKey.AudioLevel, "Audiopegel", "Nivel de audio", "Livello audio", "Audioniveau");
        AddAdditional(WindowsUiStringKey.StatusTranscribing, "Transkription", "Transcripción", "Trascrizione", "Transcriptie");
        AddAdditional(WindowsUiStringKey.StatusFailed, "Fehler", "Error", "Errore", "Mislukt");
        // Mode labels keep the names Auto, Fast and Clean in English inside a translated prefix
        // (Modus:, Modo:, Modalità:, Modus:). MinPostProcessHint, LiveTypingOnDetail,
        // CleanModeProgress and the clean-failure messages use the same English names, so those
        // names must stay unchanged for the sentences to match these labels.
        AddAdditional(WindowsUiStringKey.ModeAuto, "Modus: Auto", "Modo: Auto", "Modalità: Auto", "Modus: Auto");
        AddAdditional(WindowsUiStringKey.ModeFast, "Modus: Fast", "Modo: Fast", "Modalità: Fast", "Modus: Fast");
        AddAdditional(WindowsUiStringKey.ModeClean, "Modus: Clean", "Modo: Clean", "Modalità: Clean", "Modus: Clean");
        AddAdditional(WindowsUiStringKey.LanguagesSection, "Sprachen", "Idiomas", "Lingue", "Talen");
        AddAdditional(
            WindowsUiStringKey.SpeakingLanguage,
            "Gesprochene Sprache",
            "Idioma hablado",
            "Lingua parlata",
            "Gesproken taal");
        AddAdditional(
            WindowsUiStringKey.LikelyInputLanguages,
            "Wahrscheinliche Eingabesprachen",
            "Idiomas de entrada probables",
            "Lingue di input probabili",
            "Waarschijnlijke invoertalen");
        // All languages is the meaning AutoDetectCandidatesHint gives an empty selection, so this
        // label and that sentence describe the same state.
        AddAdditional(
            WindowsUiStringKey.AllLanguages,
            "Alle Sprachen",
            "Todos los idiomas",
            "Tutte le lingue",
            "Alle talen");
        // Spells out a three-way rule for the candidate list, effective only with automatic
        // detection: none selected means all languages, exactly one fixes transcription to it, and
        // several keep automatic switching among them. For example, selecting only Dutch pins
        // transcription to Dutch, while Dutch plus German lets it switch between the two.
        AddAdditional(
            WindowsUiStringKey.AutoDetectCandidatesHint,
            "Nur mit Auto-Erkennung verwendet. Eine leere Auswahl bedeutet alle Sprachen. Wählen Sie eine Sprache, um die Transkription festzulegen, oder einige, um automatisch zu wechseln.",
            "Solo se usa con detección automática. Una selección vacía significa todos los idiomas. Elige un idioma para fijar la transcripción, o varios para seguir alternando automáticamente.",
            "Usato solo con il rilevamento automatico. Una selezione vuota significa tutte le lingue. Seleziona una lingua per fissare la trascrizione, o alcune per continuare a cambiare automaticamente.",
            "Alleen gebruikt met autodetectie. Een lege selectie betekent alle talen. Selecteer één taal om de transcriptie vast te zetten, of een paar om automatisch te blijven wisselen.");
        AddAdditional(
            WindowsUiStringKey.OutputLanguage,
            "Ausgabesprache",
            "Idioma de salida",
            "Lingua di output",
            "Uitvoertaal");
        AddAdditional(WindowsUiStringKey.Translation, "Übersetzung", "Traducción", "Traduzione", "Vertaling");
        // Quotes the Input and Output labels by their exact text and capitalises them as names
        // (Eingabe und Ausgabe, Entrada y Salida, Ingresso e Uscita, Invoer en Uitvoer), so it
        // must follow any rename of those two keys.
        AddAdditional(
            WindowsUiStringKey.FloatingBarLanguageHint,
            "Die schwebende Aufnahmeleiste kann Eingabe und Ausgabe während der Aufnahme ändern.",
            "La barra de grabación flotante puede cambiar Entrada y Salida durante la grabación.",
            "La barra di registrazione mobile può cambiare Ingresso e Uscita durante la registrazione.",
            "De zwevende opnamebalk kan Invoer en Uitvoer tijdens de opname wijzigen.");
        // Two option labels, auto-detect and no translation, come before sixteen language names.
        // Each name is written in the slot's language, so a language's own slot holds its native
        // name: LanguageGerman gives Deutsch in the German slot and LanguageSpanish gives Español
        // in the Spanish slot.
        AddAdditional(WindowsUiStringKey.LanguageAutoDetect, "Auto-Erkennung", "Detección automática", "Rilevamento automatico", "Autodetectie");
        AddAdditional(WindowsUiStringKey.LanguageNoTranslation, "Keine Übersetzung", "Sin traducción", "Nessuna traduzione", "Geen vertaling");
        AddAdditional(WindowsUiStringKey.LanguageEnglish, "Englisch", "Inglés", "Inglese", "Engels");
        AddAdditional(WindowsUiStringKey.LanguageFrench, "Französisch", "Francés", "Francese", "Frans");
        AddAdditional(WindowsUiStringKey.LanguageSpanish, "Spanisch", "Español", "Spagnolo", "Spaans");
        AddAdditional(WindowsUiStringKey.LanguageGerman, "Deutsch", "Alemán", "Tedesco", "Duits");
        // Spanish and Italian both write Italiano here, as they both write Coreano for Korean;
        // these identical slots are the normal word in each language.
        AddAdditional(WindowsUiStringKey.LanguageItalian, "Italienisch", "Italiano", "Italiano", "Italiaans");
        AddAdditional(WindowsUiStringKey.LanguageDutch, "Niederländisch", "Neerlandés", "Olandese", "Nederlands");
        AddAdditional(WindowsUiStringKey.LanguagePortuguese, "Portugiesisch", "Portugués", "Portoghese", "Portugees");
        AddAdditional(WindowsUiStringKey.LanguagePolish, "Polnisch", "Polaco", "Polacco", "Pools");
        AddAdditional(WindowsUiStringKey.LanguageJapanese, "Japanisch", "Japonés", "Giapponese", "Japans");
        AddAdditional(WindowsUiStringKey.LanguageKorean, "Koreanisch", "Coreano", "Coreano", "Koreaans");
        AddAdditional(WindowsUiStringKey.LanguageChinese, "Chinesisch", "Chino", "Cinese", "Chinees");
        AddAdditional(WindowsUiStringKey.LanguageRussian, "Russisch", "Ruso", "Russo", "Russisch");
        AddAdditional(WindowsUiStringKey.LanguageArabic, "Arabisch", "Árabe", "Arabo", "Arabisch");
        AddAdditional(WindowsUiStringKey.LanguageSwedish, "Schwedisch", "Sueco", "Svedese", "Zweeds");
        AddAdditional(WindowsUiStringKey.LanguageDanish, "Dänisch", "Danés", "Danese", "Deens");
        AddAdditional(WindowsUiStringKey.LanguageNorwegian, "Norwegisch", "Noruego", "Norvegese", "Noors");
        AddAdditional(
            WindowsUiStringKey.VoiceDetection,
            "Stimmerkennung",
            "Detección de voz",
            "Rilevamento vocale",
            "Stemdetectie");
        // SilenceThreshold, SilenceGap and MinPostProcess are the three settings whose values
        // VoiceDetectionSummary reports, in the order threshold in dB, gap in ms and minimum
        // post-processing in s.
        AddAdditional(
            WindowsUiStringKey.SilenceThreshold,
            "Stille-Schwellenwert",
            "Umbral de silencio",
            "Soglia di silenzio",
            "Stiltedrempel");
        AddAdditional(WindowsUiStringKey.SilenceGap, "Stille-Pause", "Pausa de silencio", "Pausa di silenzio", "Stiltepauze");
        // Describes chunking: end-of-speech pauses cut upload chunks while capture continues, and
        // long speech splits at a fixed 90-second boundary. The 90 is written into all four texts
        // instead of a placeholder, so the sentence keeps saying 90 whatever the limit elsewhere;
        // it also quotes the Stop label.
        AddAdditional(
            WindowsUiStringKey.VoiceDetectionHint,
            "Pausen am Ende der Sprache erzeugen Abschnitte zum Hochladen, während die Aufnahme weiterläuft. Beenden Sie mit dem Tastenkürzel oder der schwebenden Schaltfläche Stoppen; lange Sprache wird an einer 90-Sekunden-Grenze geteilt.",
            "Las pausas al final del habla crean fragmentos de envío mientras la captura continúa. Usa el atajo o el botón Detener flotante para terminar; un discurso largo se divide a los 90 segundos.",
            "Le pause a fine parlato creano segmenti da inviare mentre l'acquisizione continua. Usa la scorciatoia o il pulsante Ferma mobile per terminare; un discorso lungo viene suddiviso a 90 secondi.",
            "Pauzes aan het einde van spraak maken uploadfragmenten terwijl de opname doorgaat. Gebruik de sneltoets of de zwevende knop Stoppen om te eindigen; lange spraak wordt bij een grens van 90 seconden gesplitst.");
        AddAdditional(
            WindowsUiStringKey.MinPostProcess,
            "Min. Nachbearbeitungsdauer",
            "Duración mín. de post-proceso",
            "Durata min. post-elaborazione",
            "Min. naverwerkingsduur");
        AddAdditional(
            WindowsUiStringKey.RestoreRecommended,
            "Empfohlene Werte wiederherstellen",
            "Restaurar recomendados",
            "Ripristina consigliati",
            "Aanbevolen herstellen");
        // Uses {0} and {1} twice each, a number then a unit word, once for the Fast side and once
        // for the Clean side; the boundary belongs to Clean (ab, Desde, Da, vanaf). string.Format
        // of the German text with 5 and Sekunden gives: Aufnahmen unter 5 Sekunden verwenden den
        // Fast-Modus. Aufnahmen ab 5 Sekunden verwenden den Clean-Modus. The last sentence adds
        // that translation or learned corrections always use Clean.
        AddAdditional(
            WindowsUiStringKey.MinPostProcessHint,
            "Aufnahmen unter {0} {1} verwenden den Fast-Modus. Aufnahmen ab {0} {1} verwenden den Clean-Modus. Übersetzung oder gelernte Korrekturen verwenden immer Clean.",
            "Las grabaciones de menos de {0} {1} usan el modo Fast. Desde {0} {1} se aplica el modo Clean. La traducción o las correcciones aprendidas usan siempre Clean.",
            "Le registrazioni sotto {0} {1} usano la modalità Fast. Da {0} {1} si applica la modalità Clean. Traduzione o correzioni apprese usano sempre Clean.",
            "Opnames onder {0} {1} gebruiken de Fast-modus. Opnames vanaf {0} {1} gebruiken de Clean-modus. Vertaling of geleerde correcties gebruiken altijd Clean.");
        // Three placeholders in fixed order: threshold in dB, gap in ms, minimum post-processing
        // in seconds. string.Format of the Dutch slot with 40, 800 and 3 gives Stiltedrempel 40
        // dB, pauze 800 ms, minimale naverwerking 3 s. With fewer than three arguments
        // string.Format throws a FormatException, since {2} has nothing to bind to.
        AddAdditional(
            WindowsUiStringKey.VoiceDetectionSummary,
            "Stille-Schwellenwert {0} dB, Pause {1} ms, minimale Nachbearbeitung {2} s.",
            "Umbral de silencio {0} dB, pausa {1} ms, post-proceso mínimo {2} s.",
            "Soglia di silenzio {0} dB, pausa {1} ms, post-elaborazione minima {2} s.",
            "Stiltedrempel {0} dB, pauze {1} ms, minimale naverwerking {2} s.");
        AddAdditional(
            WindowsUiStringKey.BehaviorSection,
            "Verhalten",
            "Comportamiento",
            "Comportamento",
            "Gedrag");
        // Its text is quoted in CouldNotSaveParallel inside each language's quotation marks. The
        // On and Off explanations for this toggle sit under the Parallel keys, not under this
        // key's name, so the label and its explanations use different name stems.
        AddAdditional(
            WindowsUiStringKey.ShowResultsWhileSpeaking,
            "Ergebnisse während des Sprechens anzeigen",
            "Mostrar resultados mientras hablas",
            "Mostra risultati mentre parli",
            "Resultaten tonen tijdens spreken");
        // This label is quoted in CouldNotSaveLiveTyping and appears lower-cased inside
        // ParallelOnDetail (escritura en vivo, digitazione dal vivo, live typen), where the
        // preview sentence says text is inserted only at stop unless this option is also on.
        AddAdditional(
            WindowsUiStringKey.LiveTyping,
            "Live-Eingabe",
            "Escritura en vivo",
            "Digitazione dal vivo",
            "Live typen");
        // Quoted in CouldNotSaveClipboard. Its explanations are the four Clipboard hint and detail
        // keys, which describe two ways of inserting text rather than only whether text is kept on
        // the clipboard.
        AddAdditional(
            WindowsUiStringKey.StoreInClipboard,
            "In der Zwischenablage speichern",
            "Conservar en el portapapeles",
            "Conserva negli Appunti",
            "In klembord bewaren");
        AddAdditional(
            WindowsUiStringKey.ExplainSpellCheck,
            "Rechtschreibung erklären",
            "Explicar correcciones",
            "Spiega correzioni",
            "Spelling uitleggen");
        // ExplainSpellCheck has two explanation layers: this short hint and the On and Off status
        // sentences further down, where Off says the existing simple correction view is used
        // instead of tooltips.
        AddAdditional(
            WindowsUiStringKey.ExplainSpellCheckHint,
            "Zeigt Tooltips mit Grammatik- und Rechtschreibregeln zu jeder Korrektur",
            "Muestra tooltips con reglas gramaticales y ortográficas en cada corrección",
            "Mostra tooltip con regole grammaticali e ortografiche su ogni correzione",
            "Toont tooltips met grammatica- en spellingregels bij elke correctie");
        // ParallelOnHint and ParallelOffHint are one-line versions; ParallelOnDetail and
        // ParallelOffDetail add that a change made during a recording applies from the next one.
        // The LiveTyping details repeat that closing sentence word for word per language.
        AddAdditional(
            WindowsUiStringKey.ParallelOnHint,
            "Bereinigung und Übersetzung werden live aktualisiert, während Sie sprechen",
            "La limpieza y la traducción se actualizan en vivo mientras hablas",
            "Pulizia e traduzione si aggiornano in tempo reale mentre parli",
            "Opschoning en vertaling worden live bijgewerkt terwijl u spreekt");
        AddAdditional(
            WindowsUiStringKey.ParallelOffHint,
            "Bereinigung und Übersetzung laufen nach dem Stoppen der Aufnahme",
            "La limpieza y la traducción se ejecutan al detener la grabación",
            "Pulizia e traduzione vengono eseguite al termine della registrazione",
            "Opschoning en vertaling worden uitgevoerd nadat de opname stopt");
        // Combines two toggles: with results shown while speaking, the preview updates in the app,
        // but text reaches the target only after stopping unless live typing is also on. So with
        // both on, LiveTypingOnDetail's behaviour applies during speech; with only this one on,
        // insertion waits for the stop.
        AddAdditional(
            WindowsUiStringKey.ParallelOnDetail,
            "Die Vorschau wird in Rensalor aktualisiert, während Sie sprechen. Text wird erst nach dem Stoppen eingefügt, sofern Live-Eingabe nicht ebenfalls aktiv ist. Eine Änderung während einer Aufnahme gilt für die nächste Aufnahme.",
            "La vista previa se actualiza en Rensalor mientras hablas. El texto se inserta solo al detener, salvo que la escritura en vivo también esté activada. Un cambio durante una grabación se aplica a la siguiente.",
            "L'anteprima si aggiorna in Rensalor mentre parli. Il testo viene inserito solo al termine della registrazione, a meno che anche la digitazione dal vivo non sia attiva. Una modifica durante una registrazione si applica alla successiva.",
            "De voorvertoning wordt in Rensalor bijgewerkt terwijl u spreekt. Tekst wordt pas na stoppen ingevoegd, tenzij live typen ook aan staat. Een wijziging tijdens een opname geldt voor de volgende opname.");
        AddAdditional(
            WindowsUiStringKey.ParallelOffDetail,
            "Bereinigung und Übersetzung warten bis zum Ende der Aufnahme. Eine Änderung während einer Aufnahme gilt für die nächste Aufnahme.",
            "La limpieza y la traducción esperan al final de la grabación. Un cambio durante una grabación se aplica a la siguiente.",
            "Pulizia e traduzione attendono la fine della registrazione. Una modifica durante una registrazione si applica alla successiva.",
            "Opschoning en vertaling wachten tot de opname stopt. Een wijziging tijdens een opname geldt voor de volgende opname.");
        AddAdditional(
            WindowsUiStringKey.LiveTypingOnHint,
            "Text erscheint in der erfassten App, während Sie sprechen",
            "El texto aparece en la app capturada mientras hablas",
            "Il testo appare nell'app acquisita mentre parli",
            "Tekst verschijnt in de vastgelegde app terwijl u spreekt");
        AddAdditional(
            WindowsUiStringKey.LiveTypingOffHint,
            "Der fertige Text erscheint nach dem Ende der Aufnahme",
            "El texto final aparece al detener la grabación",
            "Il testo finale appare al termine della registrazione",
            "De definitieve tekst verschijnt nadat u stopt met opnemen");
        // Says the finished Fast, Clean or translated result replaces the live text once; the mode
        // names stay English here as in the mode labels. The closing next-recording sentence
        // matches the one in the Parallel details.
        AddAdditional(
            WindowsUiStringKey.LiveTypingOnDetail,
            "Die erfasste App erhält während des Sprechens schrittweise verbesserten Text. Das fertige Fast-/Clean-/Übersetzungsergebnis ersetzt diesen Live-Text einmal. Eine Änderung während einer Aufnahme gilt für die nächste Aufnahme.",
            "La app capturada recibe texto progresivamente mejorado mientras hablas. El resultado Fast/Clean/traducido reemplaza ese texto en vivo una sola vez. Un cambio durante una grabación se aplica a la siguiente.",
            "L'app acquisita riceve testo progressivamente migliorato mentre parli. Il risultato Fast/Clean/tradotto sostituisce quel testo live una sola volta. Una modifica durante una registrazione si applica alla successiva.",
            "De vastgelegde app ontvangt stapsgewijs verbeterde tekst terwijl u spreekt. Het voltooide Fast-/Clean-/vertaalde resultaat vervangt die live-tekst één keer. Een wijziging tijdens een opname geldt voor de volgende opname.");
        AddAdditional(
            WindowsUiStringKey.LiveTypingOffDetail,
            "Fertiger Text wird nach dem Stoppen der Aufnahme eingefügt. Eine Änderung während einer Aufnahme gilt für die nächste Aufnahme.",
            "El texto terminado se inserta al detener la grabación. Un cambio durante una grabación se aplica a la siguiente.",
            "Il testo terminato viene inserito al termine della registrazione. Una modifica durante una registrazione si applica alla successiva.",
            "Voltooide tekst wordt ingevoegd nadat de opname stopt. Een wijziging tijdens een opname geldt voor de volgende opname.");
        // With the option on, finished dictation and Apply use standard paste, and the earlier
        // clipboard is restored after success only if the app still owns it. The last sentence,
        // that a failed safe insertion copies the result to the clipboard instead, recurs in all
        // four Clipboard texts, so both modes share that fallback.
        AddAdditional(
            WindowsUiStringKey.ClipboardOnHint,
            "Fertiges Diktat und Anwenden nutzen das Standard-Einfügen. Nach erfolgreichem Einfügen wird die vorherige Zwischenablage wiederhergestellt, wenn Rensalor sie noch besitzt. Wenn sicheres Einfügen nicht abgeschlossen werden kann, wird das fertige Ergebnis in die Zwischenablage kopiert.",
            "El dictado terminado y Aplicar usan el pegado estándar. Tras una inserción correcta, se restaura el portapapeles anterior si Rensalor aún lo posee. Si no se puede completar la inserción segura, el resultado se copia al portapapeles.",
            "La dettatura terminata e Applica usano l'incollamento standard. Dopo un inserimento riuscito, gli Appunti precedenti vengono ripristinati se Rensalor li possiede ancora. Se l'inserimento sicuro non può essere completato, il risultato viene copiato negli Appunti.",
            "Voltooid dictaat en Toepassen gebruiken standaard plakken. Na een geslaagde invoeging wordt het vorige klembord hersteld als Rensalor het nog bezit. Als veilige invoeging niet kan worden voltooid, wordt het resultaat naar het klembord gekopieerd.");
        // With the option off, text is typed by direct Unicode input and the clipboard is
        // untouched on success; only the failure fallback writes to it. The Apply word here
        // matches the Apply label (Anwenden, Aplicar, Applica, Toepassen).
        AddAdditional(
            WindowsUiStringKey.ClipboardOffHint,
            "Fertiges Diktat und Anwenden werden per direkter Unicode-Eingabe getippt. Die Zwischenablage bleibt bei Erfolg unberührt. Wenn sicheres Einfügen nicht abgeschlossen werden kann, wird das fertige Ergebnis in die Zwischenablage kopiert.",
            "El dictado terminado y Aplicar se escriben con inserción Unicode directa. El portapapeles no se modifica si tiene éxito. Si no se puede completar la inserción segura, el resultado se copia al portapapeles.",
            "La dettatura terminata e Applica vengono digitati con inserimento Unicode diretto. Gli Appunti restano intatti in caso di successo. Se l'inserimento sicuro non può essere completato, il risultato viene copiato negli Appunti.",
            "Voltooid dictaat en Toepassen worden getypt met directe Unicode-invoeging. Het klembord blijft bij succes onaangeroerd. Als veilige invoeging niet kan worden voltooid, wordt het resultaat naar het klembord gekopieerd.");
        // The On and Off details restate the two hints with the subject reordered; since they
        // describe the same two modes, any change in one pair of texts needs the matching change
        // in the other.
        AddAdditional(
            WindowsUiStringKey.ClipboardOnDetail,
            "Es wird Standard-Einfügen verwendet. Die vorherige Zwischenablage wird nach erfolgreichem Einfügen wiederhergestellt, wenn Rensalor sie noch besitzt. Wenn sicheres Einfügen nicht abgeschlossen werden kann, wird das fertige Ergebnis in die Zwischenablage kopiert.",
            "Se usa el pegado estándar. El portapapeles anterior se restaura tras un pegado correcto si Rensalor aún lo posee. Si no se puede completar la inserción segura, el resultado se copia al portapapeles.",
            "Viene usato l'incollamento standard. Gli Appunti precedenti vengono ripristinati dopo un incollamento riuscito se Rensalor li possiede ancora. Se l'inserimento sicuro non può essere completato, il risultato viene copiato negli Appunti.",
            "Er wordt standaard plakken gebruikt. Het vorige klembord wordt na een geslaagde plakactie hersteld als Rensalor het nog bezit. Als veilige invoeging niet kan worden voltooid, wordt het resultaat naar het klembord gekopieerd.");
        AddAdditional(
            WindowsUiStringKey.ClipboardOffDetail,
            "Es wird direkte Unicode-Eingabe verwendet. Die Zwischenablage bleibt bei Erfolg unberührt. Wenn sicheres Einfügen nicht abgeschlossen werden kann, wird das fertige Ergebnis in die Zwischenablage kopiert.",
            "Se usa la inserción Unicode directa. El portapapeles permanece intacto si tiene éxito. Si no se puede completar la inserción segura, el resultado se copia al portapapeles.",
            "Viene usato l'inserimento Unicode diretto. Gli Appunti restano intatti in caso di successo. Se l'inserimento sicuro non può essere completato, il risultato viene copiato negli Appunti.",
            "Er wordt directe Unicode-invoeging gebruikt. Het klembord blijft bij succes intact. Als veilige invoeging niet kan worden voltooid, wordt het resultaat naar het klembord gekopieerd.");
        // Matches ExplainSpellCheckHint in content; the Spanish and Italian slots use the future
        // tense (mostrará, mostrerà) while German and Dutch use the present.
        AddAdditional(
            WindowsUiStringKey.ExplainSpellCheckOn,
            "Die Rechtschreibprüfung zeigt Tooltips zu Grammatik- und Rechtschreibregeln.",
            "La corrección ortográfica mostrará tooltips de reglas gramaticales y ortográficas.",
            "Il controllo ortografico mostrerà tooltip con regole grammaticali e ortografiche.",
            "Spellingcontrole toont tooltips met grammatica- en spellingregels.");
        AddAdditional(
            WindowsUiStringKey.ExplainSpellCheckOff,
            "Die Rechtschreibprüfung verwendet die vorhandene einfache Korrekturansicht.",
            "La corrección ortográfica usa la revisión de texto corregido existente.",
            "Il controllo ortografico usa la revisione del testo corretto esistente.",
            "Spellingcontrole gebruikt de bestaande eenvoudige correctieweergave.");
        AddAdditional(
            WindowsUiStringKey.VoiceOutputTts,
            "Sprachausgabe (TTS)",
            "Salida de voz (TTS)",
            "Output vocale (TTS)",
            "Spraakuitvoer (TTS)");
        // Automatic read-aloud of finished dictation is this setting; SpeakSelectedText is a
        // separate manual action, and the TTS and summary sentences below repeat that the manual
        // action stays available when automatic read-aloud is off.
        AddAdditional(
            WindowsUiStringKey.ReadCompletedDictationAloud,
            "Fertiges Diktat vorlesen",
            "Leer el dictado terminado en voz alta",
            "Leggi ad alta voce la dettatura terminata",
            "Voltooid dictaat hardop voorlezen");
        AddAdditional(WindowsUiStringKey.SpeakSelectedText, "Markierten Text vorlesen", "Leer el texto seleccionado", "Leggi il testo selezionato", "Geselecteerde tekst voorlezen");
        // Quotes the Speak action label (Vorlesen, Leer, Leggi, Voorlezen) as the choice after a
        // double press and says it works even with automatic read-aloud off. VoiceOutputOnSummary
        // and VoiceOutputOffSummary name the same label, so renaming Speak needs all three edited.
        AddAdditional(
            WindowsUiStringKey.SpeakSelectedTextHint,
            "Drücken Sie das Tastenkürzel zweimal und wählen Sie Vorlesen. Windows nutzt Backend-TTS und lokale Wiedergabe. Vorlesen bleibt verfügbar, auch wenn das automatische Vorlesen aus ist.",
            "Pulsa dos veces el atajo y elige Leer. Windows usa TTS del backend y reproducción local. Leer sigue disponible aunque la lectura automática esté desactivada.",
            "Premi due volte la scorciatoia e scegli Leggi. Windows usa la sintesi vocale del backend e la riproduzione locale. Leggi resta disponibile anche se la lettura automatica è disattivata.",
            "Druk tweemaal op de sneltoets en kies Voorlezen. Windows gebruikt backend-TTS en lokale weergave. Voorlezen blijft beschikbaar, ook als automatisch voorlezen uit staat.");
        AddAdditional(
            WindowsUiStringKey.VoiceAnalysis,
            "Stimmanalyse",
            "Análisis de voz",
            "Analisi vocale",
            "Stemanalyse");
        // On means voice and style adapt to the speaker; VoiceAnalysisOnStatus adds that the
        // profile is not saved, and the Off status says the selected fixed voice is used.
        // FixedVoiceHint links the fixed choice to faster processing.
        AddAdditional(
            WindowsUiStringKey.VoiceAnalysisOnHint,
            "Die KI passt TTS-Stimme und -Stil an Ihre Sprache an",
            "La IA adapta la voz y el estilo TTS a tu habla",
            "L'IA adatta voce e stile TTS al tuo modo di parlare",
            "AI stemt TTS-stem en -stijl af op uw spraak");
        AddAdditional(
            WindowsUiStringKey.VoiceAnalysisOnStatus,
            "Automatisches Vorlesen passt TTS-Stimme und -Stil an diese Aufnahme an. Das Profil wird nicht gespeichert.",
            "La lectura automática adapta la voz y el estilo TTS a esta grabación. El perfil no se guarda.",
            "La lettura automatica adatta voce e stile TTS a questa registrazione. Il profilo non viene salvato.",
            "Automatisch voorlezen stemt TTS-stem en -stijl af op deze opname. Het profiel wordt niet opgeslagen.");
        AddAdditional(
            WindowsUiStringKey.VoiceAnalysisOffStatus,
            "Automatisches Vorlesen verwendet die ausgewählte feste Stimme.",
            "La lectura automática usa la voz fija seleccionada.",
            "La lettura automatica usa la voce fissa selezionata.",
            "Automatisch voorlezen gebruikt de geselecteerde vaste stem.");
        AddAdditional(WindowsUiStringKey.FallbackVoice, "Ersatzstimme", "Voz de reserva", "Voce di riserva", "Reservestem");
        // The fallback voice applies when no in-memory recording reference exists; TtsOnStatus,
        // VoiceOutputOnSummary and VoiceOutputOffSummary each carry that fallback voice in {0}.
        AddAdditional(
            WindowsUiStringKey.FallbackVoiceHint,
            "Wird verwendet, wenn keine Aufnahme-Referenz im Speicher verfügbar ist.",
            "Se usa cuando no hay una referencia de grabación en memoria.",
            "Usata quando non è disponibile un riferimento di registrazione in memoria.",
            "Gebruikt wanneer er geen opnamereferentie in het geheugen beschikbaar is.");
        AddAdditional(
            WindowsUiStringKey.FixedVoiceHint,
            "Feste Stimme — schnellere Verarbeitung",
            "Voz fija — procesamiento más rápido",
            "Voce fissa — elaborazione più veloce",
            "Vaste stem — snellere verwerking");
        // Gives the order of events: the dictation text is delivered first, then read aloud with
        // the newest in-memory recording reference when one exists. TtsOffHint and TtsOffStatus
        // cover the Off case, and both Off texts keep the note that reading selected text stays
        // available.
        AddAdditional(
            WindowsUiStringKey.TtsOnHint,
            "Ein: Nach der Textauslieferung wird das fertige Diktat mit der neuesten Aufnahme-Referenz im Speicher vorgelesen, sofern verfügbar. Markierten Text vorlesen bleibt verfügbar.",
            "Activado: una vez entregado el texto, el dictado terminado se lee en voz alta con la última referencia en memoria si está disponible. Leer el texto seleccionado sigue disponible.",
            "Attivo: una volta consegnato il testo, la dettatura terminata viene letta ad alta voce con l'ultimo riferimento in memoria se disponibile. Leggi il testo selezionato resta disponibile.",
            "Aan: nadat de tekst is afgeleverd, wordt het voltooide dictaat hardop voorgelezen met de nieuwste geheugenreferentie indien beschikbaar. Geselecteerde tekst voorlezen blijft beschikbaar.");
        AddAdditional(
            WindowsUiStringKey.TtsOffHint,
            "Aus: Fertiges Diktat wird nicht automatisch vorgelesen. Markierten Text vorlesen bleibt verfügbar.",
            "Desactivado: el dictado terminado no se lee automáticamente. Leer el texto seleccionado sigue disponible.",
            "Disattivato: la dettatura terminata non viene letta automaticamente. Leggi il testo selezionato resta disponibile.",
            "Uit: voltooid dictaat wordt niet automatisch voorgelezen. Geselecteerde tekst voorlezen blijft beschikbaar.");
        // One placeholder, {0}, mid-sentence, described as captured when recording starts and
        // serving as the fallback voice. Spanish and Italian inflect the words around it as
        // feminine (capturada, acquisita), agreeing with voz and voce, so the value in {0} reads
        // as a voice.
        AddAdditional(
            WindowsUiStringKey.TtsOnStatus,
            "Fertiges Diktat verwendet die Aufnahme-Referenz im Speicher, sofern verfügbar; {0}, erfasst zu Aufnahmebeginn, ist die Ersatzstimme.",
            "El dictado terminado usa la referencia de grabación en memoria si está disponible; {0}, capturada al inicio de la grabación, es la voz de reserva.",
            "La dettatura terminata usa il riferimento di registrazione in memoria se disponibile; {0}, acquisita all'inizio della registrazione, è la voce di riserva.",
            "Voltooid dictaat gebruikt de opnamereferentie in het geheugen indien beschikbaar; {0}, vastgelegd bij het begin van de opname, is de reservestem.");
        AddAdditional(
            WindowsUiStringKey.TtsOffStatus,
            "Fertiges Diktat wird nicht automatisch vorgelesen.",
            "El dictado terminado no se lee automáticamente.",
            "La dettatura terminata non viene letta automaticamente.",
            "Voltooid dictaat wordt niet automatisch voorgelezen.");
        // VoiceOutputOnSummary and VoiceOutputOffSummary both take the fallback voice in {0}; the
        // Off variant adds a closing sentence that automatic read-aloud is off. Each needs exactly
        // one argument.
        AddAdditional(
            WindowsUiStringKey.VoiceOutputOnSummary,
            "Automatisches Vorlesen und Vorlesen nutzen die neueste Aufnahme-Referenz im Speicher, sofern verfügbar; {0} ist die Ersatzstimme.",
            "La lectura automática y Leer usan la última referencia de grabación en memoria si está disponible; {0} es la voz de reserva.",
            "La lettura automatica e Leggi usano l'ultimo riferimento di registrazione in memoria se disponibile; {0} è la voce di riserva.",
            "Automatisch voorlezen en Voorlezen gebruiken de nieuwste opnamereferentie in het geheugen indien beschikbaar; {0} is de reservestem.");
        AddAdditional(
            WindowsUiStringKey.VoiceOutputOffSummary,
            "Vorlesen nutzt die neueste Aufnahme-Referenz im Speicher, sofern verfügbar; {0} ist die Ersatzstimme. Automatisches Vorlesen ist aus.",
            "Leer usa la última referencia de grabación en memoria si está disponible; {0} es la voz de reserva. La lectura automática está desactivada.",
            "Leggi usa l'ultimo riferimento di registrazione in memoria se disponibile; {0} è la voce di riserva. La lettura automatica è disattivata.",
            "Voorlezen gebruikt de nieuwste opnamereferentie in het geheugen indien beschikbaar; {0} is de reservestem. Automatisch voorlezen staat uit.");
        AddAdditional(
            WindowsUiStringKey.Triggers,
            "Auslöser",
            "Disparadores",
            "Attivatori",
            "Opnametriggers");
        // Packs fixed limits into literal text: up to four triggers, three trigger kinds, F12
        // reserved for the debugger, and mouse buttons 3, 4 and 5. AtMostTriggers takes its number
        // from {0} instead, and DebuggerReservedKey repeats the F12 rule, so these limits live in
        // three places that change independently.
        AddAdditional(
            WindowsUiStringKey.TriggersHint,
            "Einmal drücken zum Aufnehmen. Zweimal drücken auf einen konfigurierten Auslöser öffnet Aktionen. Bis zu vier Tastatur-, alleinstehende Modifikator- oder Maustasten-Auslöser. Fn/Globe ist unter Windows nicht verfügbar. F12 ist für den Debugger reserviert. Maustasten 3, 4 und 5 werden unterstützt.",
            "Pulsa una vez para grabar. Pulsa dos veces un disparador configurado para abrir las acciones. Hasta cuatro disparadores de teclado, modificador independiente o botón del ratón. Fn/Globe no está disponible en Windows. F12 está reservado para el depurador. Se admiten los botones del ratón 3, 4 y 5.",
            "Premi una volta per registrare. Premi due volte un attivatore configurato per aprire le azioni. Fino a quattro attivatori da tastiera, modificatore singolo o pulsante del mouse. Fn/Globe non è disponibile su Windows. F12 è riservato al debugger. Sono supportati i pulsanti del mouse 3, 4 e 5.",
            "Druk eenmaal om op te nemen. Tweemaal drukken op een geconfigureerde trigger opent acties. Maximaal vier toetsenbord-, losse modifiertoets- of muisknoptriggers. Fn/Globe is niet beschikbaar op Windows. F12 is gereserveerd voor de debugger. Muisknoppen 3, 4 en 5 worden ondersteund.");
        // The three kinds, keyboard, modifier and mouse, match the three trigger sorts listed in
        // TriggersHint, and Dutch uses Modifiertoets in both places.
        AddAdditional(WindowsUiStringKey.TriggerType, "Typ", "Tipo", "Tipo", "Type");
        AddAdditional(WindowsUiStringKey.TriggerKindKeyboard, "Tastatur", "Teclado", "Tastiera", "Toetsenbord");
        AddAdditional(WindowsUiStringKey.TriggerKindModifier, "Modifikator", "Modificador", "Modificatore", "Modifiertoets");
        AddAdditional(WindowsUiStringKey.TriggerKindMouse, "Maus", "Ratón", "Mouse", "Muis");
        AddAdditional(
            WindowsUiStringKey.CustomActions,
            "Benutzerdefinierte Aktionen",
            "Acciones personalizadas",
            "Azioni personalizzate",
            "Aangepaste acties");
        // All saved prompts show in the double-press picker, but only the first six get number
        // shortcuts 4 to 9; that range holds exactly six keys (4, 5, 6, 7, 8, 9), so count and
        // range agree. MaximumActions and CustomActionCountStatus take the overall cap through
        // placeholders.
        AddAdditional(
            WindowsUiStringKey.CustomActionsHint,
            "Alle gespeicherten Prompts erscheinen im Aktionsauswähler (zweimal drücken); die ersten sechs nutzen die Kürzel 4-9.",
            "Todos los prompts guardados aparecen en el selector de acciones (al pulsar dos veces); los seis primeros usan los atajos 4-9.",
            "Tutti i prompt salvati appaiono nel selettore di azioni (doppia pressione); i primi sei usano le scorciatoie 4-9.",
            "Alle opgeslagen prompts verschijnen in de actiekiezer (tweemaal drukken); de eerste zes gebruiken de sneltoetsen 4-9.");
        // Ends with a colon in all four languages, so whatever follows it is read as the examples
        // the sentence introduces.
        AddAdditional(
            WindowsUiStringKey.CustomActionsEmptyState,
            "Fügen Sie eigene Prompts hinzu, die im Aktionsauswähler erscheinen (Doppeltippen). Probieren Sie ein Beispiel aus:",
            "Añade prompts personalizados que aparecen en el selector de acciones (doble toque). Prueba un ejemplo para empezar:",
            "Aggiungi prompt personalizzati che appaiono nel selettore di azioni (doppio tocco). Prova un esempio per iniziare:",
            "Voeg eigen prompts toe die in de actiekiezer verschijnen (dubbeltik). Probeer een voorbeeld om te beginnen:");
        AddAdditional(
            WindowsUiStringKey.Context,
            "Kontext",
            "Contexto",
            "Contesto",
            "Context");
        AddAdditional(
            WindowsUiStringKey.ContextHint,
            "Hilft der KI, Ihr Fachgebiet, Namen und Jargon zu verstehen.",
            "Ayuda a la IA a entender tu campo, nombres y jerga.",
            "Aiuta l'IA a capire il tuo ambito, i nomi e il gergo.",
            "Helpt AI uw vakgebied, namen en jargon te begrijpen.");
        // Spanish and Italian phrase this as tones per app (Tonos por app, Toni per app) while
        // German and Dutch use a compound; the same words recur in SignInToEditAppTones,
        // SignInToSaveAppTones and AppTonesLockedWhileRecording.
        AddAdditional(WindowsUiStringKey.AppTones, "App-Töne", "Tonos por app", "Toni per app", "App-tonen");
        // States the matching rule for custom profiles: they match the executable's file name, not
        // the window title, and titles and names stay on the device while only the resolved
        // instruction is sent for cleanup. It also says built-in profiles can be edited or reset,
        // the rule BuiltInCannotDelete enforces in wording.
        AddAdditional(WindowsUiStringKey.AppTonesHint, "Der Clean-Modus verwendet die erfasste ausführbare Zieldatei. Integrierte Profile können bearbeitet oder zurückgesetzt werden. Benutzerdefinierte Profile stimmen mit dem Dateinamen der ausführbaren Datei überein, nicht mit dem Fenstertitel. Fenstertitel und Dateinamen bleiben auf diesem Gerät; nur die aufgelöste Anweisung wird zur Bereinigung gesendet.", "El modo Clean usa el ejecutable de destino capturado. Los perfiles integrados se pueden editar o restablecer. Los perfiles personalizados coinciden con el nombre de archivo del ejecutable, no con el título de la ventana. Los títulos y nombres de ejecutable permanecen en este dispositivo; solo se envía la instrucción resuelta para la limpieza.", "La modalità Clean usa l'eseguibile di destinazione acquisito. I profili integrati possono essere modificati o ripristinati. I profili personalizzati corrispondono al nome file dell'eseguibile, non al titolo della finestra. Titoli e nomi di eseguibile restano su questo dispositivo; solo l'istruzione risolta viene inviata per la pulizia.", "De Clean-modus gebruikt het vastgelegde uitvoerbare doelbestand. Ingebouwde profielen kunnen worden bewerkt of hersteld. Aangepaste profielen komen overeen met de bestandsnaam van het uitvoerbare bestand, niet met de venstertitel. Venstertitels en bestandsnamen blijven op dit apparaat; alleen de opgeloste instructie wordt voor opschoning verzonden.");
        AddAdditional(WindowsUiStringKey.AppName, "App-Name", "Nombre de app", "Nome app", "Appnaam");
        AddAdditional(WindowsUiStringKey.Executable, "Ausführbare Datei", "Ejecutable", "Eseguibile", "Uitvoerbaar bestand");
        // Input rule: a bare file name with or without .exe, with any path ignored.
        // AppToneCustomProfile appends .exe after {0} on its own, so string.Format of its German
        // slot with editor gives Benutzerdefiniertes Profil für editor.exe.
        AddAdditional(WindowsUiStringKey.ExecutableHint, "Nur Dateiname, mit oder ohne .exe. Pfade werden ignoriert. Fenstertitel werden nicht verwendet.", "Solo el nombre de archivo, con o sin .exe. Las rutas se ignoran. Los títulos de ventana no se usan.", "Solo il nome file, con o senza .exe. I percorsi vengono ignorati. I titoli delle finestre non vengono usati.", "Alleen bestandsnaam, met of zonder .exe. Paden worden genegeerd. Venstertitels worden niet gebruikt.");
        AddAdditional(
            WindowsUiStringKey.UseCurrentApp,
            "Aktuelle App verwenden",
            "Usar app actual",
            "Usa app attuale",
            "Huidige app gebruiken");
        AddAdditional(
            WindowsUiStringKey.CurrentAppUnavailable,
            "Aktuelle App nicht verfügbar",
            "App actual no disponible",
            "App attuale non disponibile",
            "Huidige app niet beschikbaar");
        AddAdditional(WindowsUiStringKey.Instruction, "Anweisung", "Instrucción", "Istruzione", "Instructie");
        AddAdditional(WindowsUiStringKey.Dictionary, "Wörterbuch", "Diccionario", "Dizionario", "Woordenboek");
        // Quoted in CouldNotSaveAutoLearn. The AutoLearn hint and status sentences near the end
        // limit learning to corrections made after insertion and say learned words go into this
        // account's dictionary.
        AddAdditional(
            WindowsUiStringKey.AutoLearnFromEdits,
            "Automatisch aus Korrekturen lernen",
            "Aprender automáticamente de ediciones",
            "Apprendimento automatico dalle modifiche",
            "Automatisch leren van bewerkingen");
        AddAdditional(WindowsUiStringKey.Words, "Wörter", "Palabras", "Parole", "Woorden");
        AddAdditional(
            WindowsUiStringKey.LearnedCorrections,
            "Gelernte Korrekturen",
            "Correcciones aprendidas",
            "Correzioni apprese",
            "Geleerde correcties");
        // Gives the order (newest first) and an isolation rule: editing or deleting one correction
        // pair does not save other unsaved words or context. It also says cleanup and spell check
        // keep the snapshot taken when they started, so an edit made mid-run affects only later
        // runs.
        AddAdditional(
            WindowsUiStringKey.LearnedCorrectionsHint,
            "Neueste zuerst. Bearbeiten oder löschen Sie ein Paar, ohne ungespeicherte Wörter oder Kontext zu speichern. Bereinigung und Rechtschreibprüfung behalten die Momentaufnahme, die bei ihrem Start erfasst wurde.",
            "Las más recientes primero. Edita o elimina un par sin guardar palabras o contexto no guardados. La limpieza y la corrección ortográfica conservan la instantánea capturada al iniciar.",
            "Le più recenti per prime. Modifica o elimina una coppia senza salvare parole o contesto non salvati. Pulizia e controllo ortografico conservano l'istantanea acquisita all'avvio.",
            "Nieuwste eerst. Bewerk of verwijder een paar zonder niet-opgeslagen woorden of context op te slaan. Opschoning en spellingcontrole behouden de momentopname die bij de start is vastgelegd.");
        AddAdditional(
            WindowsUiStringKey.NoLearnedCorrections,
            "Noch keine gelernten Korrekturen.",
            "Aún no hay correcciones aprendidas.",
            "Nessuna correzione appresa.",
            "Nog geen geleerde correcties.");
        AddAdditional(
            WindowsUiStringKey.SearchCorrections,
            "Korrekturen durchsuchen",
            "Buscar correcciones",
            "Cerca correzioni",
            "Correcties zoeken");
        AddAdditional(
            WindowsUiStringKey.NoMatchingCorrections,
            "Keine passenden Korrekturen.",
            "No hay correcciones coincidentes.",
            "Nessuna correzione corrispondente.",
            "Geen overeenkomende correcties.");
        AddAdditional(WindowsUiStringKey.SaveAll, "Alles speichern", "Guardar todo", "Salva tutto", "Alles opslaan");
        AddAdditional(WindowsUiStringKey.Heard, "Erkannt", "Entendido", "Riconosciuto", "Gehoord");
        AddAdditional(
            WindowsUiStringKey.ReplaceWith,
            "Ersetzen durch",
            "Reemplazar por",
            "Sostituisci con",
            "Vervangen door");
        AddAdditional(WindowsUiStringKey.Statistics, "Statistiken", "Estadísticas", "Statistiche", "Statistieken");
        AddAdditional(WindowsUiStringKey.Recorded, "Aufgenommen", "Grabado", "Registrato", "Opgenomen");
        // Spanish and Italian write PPM while German and Dutch keep WPM; in Words24h the hour unit
        // is h except in Dutch, where it is u.
        AddAdditional(WindowsUiStringKey.AverageWpm, "Durchschn. WPM", "PPM medio", "Media PPM", "Gem. WPM");
        AddAdditional(WindowsUiStringKey.TimeSaved, "Zeit gespart", "Tiempo ahorrado", "Tempo risparmiato", "Tijd bespaard");
        AddAdditional(WindowsUiStringKey.Words24h, "Wörter (24 h)", "Palabras (24 h)", "Parole (24 h)", "Woorden (24 u)");
        AddAdditional(WindowsUiStringKey.FirstUse, "Erste Nutzung", "Primer uso", "Primo uso", "Eerste gebruik");
        // UsageAgeWeeks and UsageAgeMonths take one number and append an abbreviated unit;
        // string.Format with 3 gives 3 Wo. in German and 3 wk in Dutch.
        AddAdditional(WindowsUiStringKey.UsageAgeWeeks, "{0} Wo.", "{0} sem.", "{0} sett.", "{0} wk");
        AddAdditional(WindowsUiStringKey.UsageAgeMonths, "{0} Mon.", "{0} mes", "{0} mesi", "{0} mnd");
        // Three messages cover the three reasons accuracy is missing: auto-learn is off, no
        // transcription has been edited yet, or no account is signed in. Each is a complete
        // sentence on its own.
        AddAdditional(
            WindowsUiStringKey.AccuracyNeedsAutoLearn,
            "Aktivieren Sie das automatische Lernen, um die Genauigkeit Ihrer Diktate zu messen.",
            "Activa el aprendizaje automático para medir la precisión de tus dictados.",
            "Attiva l'apprendimento automatico per misurare la precisione delle tue dettature.",
            "Schakel automatisch leren in om de nauwkeurigheid van uw dictaten te meten.");
        AddAdditional(
            WindowsUiStringKey.AccuracyNeedsSamples,
            "Die Genauigkeit erscheint, nachdem Sie eine Transkription bearbeiten.",
            "La precisión aparecerá después de que edites una transcripción.",
            "La precisione apparirà dopo che modifichi una trascrizione.",
            "De nauwkeurigheid verschijnt nadat u een transcriptie bewerkt.");
        AddAdditional(
            WindowsUiStringKey.AccuracyNeedsSignIn,
            "Melden Sie sich an, um die Diktiergenauigkeit dieses Kontos zu messen.",
            "Inicia sesión para medir la precisión de dictado de esta cuenta.",
            "Accedi per misurare la precisione di dettatura di questo account.",
            "Log in om de dicteernauwkeurigheid van dit account te meten.");
        AddAdditional(
            WindowsUiStringKey.CurrentAccuracy,
            "Aktuelle Genauigkeit",
            "Precisión actual",
            "Precisione attuale",
            "Huidige nauwkeurigheid");
        AddAdditional(
            WindowsUiStringKey.RecentAccuracy,
            "Letzte Genauigkeit",
            "Precisión reciente",
            "Precisione recente",
            "Recente nauwkeurigheid");
        AddAdditional(
            WindowsUiStringKey.CheckedWords,
            "Geprüfte Wörter",
            "Palabras revisadas",
            "Parole controllate",
            "Gecontroleerde woorden");
        AddAdditional(
            WindowsUiStringKey.ChangedWords,
            "Geänderte Wörter",
            "Palabras cambiadas",
            "Parole modificate",
            "Gewijzigde woorden");
        AddAdditional(
            WindowsUiStringKey.MeasuredTranscriptions,
            "Gemessene Transkriptionen",
            "Transcripciones medidas",
            "Trascrizioni misurate",
            "Gemeten transcripties");
        AddAdditional(
            WindowsUiStringKey.PerfectTranscriptions,
            "Perfekte Transkriptionen",
            "Transcripciones perfectas",
            "Trascrizioni perfette",
            "Perfecte transcripties");
        AddAdditional(
            WindowsUiStringKey.AccuracyTrend,
            "Genauigkeitstrend",
            "Tendencia de precisión",
            "Andamento precisione",
            "Nauwkeurigheidstrend");
        AddAdditional(
            WindowsUiStringKey.ResetStatistics,
            "Statistiken zurücksetzen",
            "Reiniciar estadísticas",
            "Reimposta statistiche",
            "Statistieken resetten");
        // States what a reset clears, word count, recording time and accuracy, and that the data
        // is stored locally per account. ResetStatisticsConfirm repeats the same three items and
        // adds that it cannot be undone, and ResetStatisticsFailed covers a failure on the local
        // statistics file.
        AddAdditional(
            WindowsUiStringKey.ResetStatisticsHint,
            "Löscht Wortzahl, Aufnahmezeit und Genauigkeit für dieses angemeldete Konto. Lokal gespeichert und nach Konto isoliert.",
            "Borra el recuento de palabras, el tiempo de grabación y la precisión de esta cuenta con sesión iniciada. Almacenado localmente y aislado por cuenta.",
            "Cancella conteggio parole, tempo di registrazione e precisione di questo account connesso. Salvato in locale e isolato per account.",
            "Wist woordaantal, opnametijd en nauwkeurigheid voor dit ingelogde account. Lokaal opgeslagen en per account geïsoleerd.");
        AddAdditional(
            WindowsUiStringKey.ResetStatisticsConfirm,
            "Dadurch werden Wortzahl, Aufnahmezeit und Genauigkeit für dieses Konto dauerhaft zurückgesetzt. Diese Aktion kann nicht rückgängig gemacht werden.",
            "Esto restablecerá permanentemente el recuento de palabras, el tiempo de grabación y la precisión de esta cuenta. Esta acción no se puede deshacer.",
            "Questo reimposterà definitivamente conteggio parole, tempo di registrazione e precisione di questo account. L'azione non può essere annullata.",
            "Dit reset uw woordaantal, opnametijd en nauwkeurigheid voor dit account permanent. Deze actie kan niet ongedaan worden gemaakt.");
        AddAdditional(
            WindowsUiStringKey.ResetStatisticsFailed,
            "Rensalor konnte die lokale Statistikdatei nicht zurücksetzen.",
            "Rensalor no pudo restablecer el archivo local de estadísticas.",
            "Rensalor non è riuscito a reimpostare il file locale delle statistiche.",
            "Rensalor kon het lokale statistiekenbestand niet resetten.");
        AddAdditional(
            WindowsUiStringKey.OfflineRecovery,
            "Offline-Wiederherstellung",
            "Recuperación sin conexión",
            "Recupero offline",
            "Offlineherstel");
        AddAdditional(
            WindowsUiStringKey.RecoveredRecordings,
            "Wiederhergestellte Aufnahmen",
            "Grabaciones recuperadas",
            "Registrazioni recuperate",
            "Herstelde opnames");
        // This is RecoveredRecordings with the count in parentheses; string.Format with 4 gives
        // Herstelde opnames (4) in Dutch.
        AddAdditional(
            WindowsUiStringKey.RecoveredRecordingsCount,
            "Wiederhergestellte Aufnahmen ({0})",
            "Grabaciones recuperadas ({0})",
            "Registrazioni recuperate ({0})",
            "Herstelde opnames ({0})");
        // {0} is the number shown and {1} the total; with 20 and 57 the Spanish slot gives
        // Mostrando los 20 más recientes de 57. Swapping the arguments would claim 57 shown out of
        // 20.
        AddAdditional(
            WindowsUiStringKey.ShowingLatestOf,
            "Neueste {0} von {1}",
            "Mostrando los {0} más recientes de {1}",
            "Mostro i {0} più recenti su {1}",
            "Nieuwste {0} van {1}");
        // Session number first, chunk number second: 3 and 2 give Sitzung 3 - Abschnitt 2.
        // RecoveredTranscriptSession puts the same two numbers into its {1} and {2} slots.
        AddAdditional(
            WindowsUiStringKey.SessionChunkLabel,
            "Sitzung {0} - Abschnitt {1}",
            "Sesión {0} - fragmento {1}",
            "Sessione {0} - segmento {1}",
            "Sessie {0} - fragment {1}");
        // CopyRecoveredText and CopyRecovered carry identical strings in all four languages; each
        // call passes its own literals, so rewording one leaves the other unchanged.
        AddAdditional(
            WindowsUiStringKey.CopyRecoveredText,
            "Wiederhergestellten Text kopieren",
            "Copiar texto recuperado",
            "Copia il testo recuperato",
            "Herstelde tekst kopiëren");
        AddAdditional(
            WindowsUiStringKey.RemoveFromRecoveredHistory,
            "Aus dem Wiederherstellungsverlauf entfernen",
            "Eliminar del historial recuperado",
            "Rimuovi dalla cronologia recuperata",
            "Verwijderen uit hersteldgeschiedenis");
        AddAdditional(
            WindowsUiStringKey.SignInToViewRecovery,
            "Melden Sie sich an, um die Wiederherstellungsdaten des Kontos anzuzeigen.",
            "Inicia sesión para ver los datos de recuperación de la cuenta.",
            "Accedi per vedere i dati di recupero dell'account.",
            "Log in om herstelgegevens van het account te bekijken.");
        AddAdditional(
            WindowsUiStringKey.CopyRecovered,
            "Wiederhergestellten Text kopieren",
            "Copiar texto recuperado",
            "Copia il testo recuperato",
            "Herstelde tekst kopiëren");
        AddAdditional(
            WindowsUiStringKey.ClearHistory,
            "Verlauf löschen",
            "Borrar historial",
            "Cancella cronologia",
            "Geschiedenis wissen");
        AddAdditional(
            WindowsUiStringKey.DeleteQueuedAudio,
            "Audio in der Warteschlange löschen",
            "Eliminar audio en cola",
            "Elimina l'audio in coda",
            "Audio in wachtrij verwijderen");
        // Makes two claims: queued audio is encrypted with the Windows account, and recovered text
        // is only copied, never typed into the foreground app. RecoveredCopiedClipboard and
        // RecoveredAvailableInInsights later name the two places recovered text ends up.
        AddAdditional(
            WindowsUiStringKey.OfflineRecoveryHint,
            "Ausstehendes Audio wird mit Ihrem Windows-Konto verschlüsselt. Wiederhergestellter Text wird nur kopiert und nie in die App im Vordergrund eingefügt.",
            "El audio pendiente se cifra con tu cuenta de Windows. El texto recuperado solo se copia y nunca se inserta en la app en primer plano.",
            "L'audio in attesa è crittografato con il tuo account Windows. Il testo recuperato viene solo copiato e non viene mai inserito nell'app in primo piano.",
            "Audio in de wachtrij wordt versleuteld met uw Windows-account. Herstelde tekst wordt alleen gekopieerd en nooit in de app op de voorgrond ingevoegd.");
        AddAdditional(
            WindowsUiStringKey.Diagnostics,
            "Diagnose",
            "Diagnóstico",
            "Diagnostica",
            "Diagnose");
        AddAdditional(
            WindowsUiStringKey.VersionBuild,
            "Version / Build",
            "Versión / build",
            "Versione / build",
            "Versie / build");
        AddAdditional(WindowsUiStringKey.WindowsLabel, "Windows", "Windows", "Windows", "Windows");
        AddAdditional(WindowsUiStringKey.Channel, "Kanal", "Canal", "Canale", "Kanaal");
        AddAdditional(WindowsUiStringKey.Backend, "Backend", "Backend", "Backend", "Backend");
        AddAdditional(
            WindowsUiStringKey.EncryptedRecoveryChunks,
            "Verschlüsselte Wiederherstellungsabschnitte",
            "Fragmentos de recuperación cifrados",
            "Segmenti di recupero crittografati",
            "Versleutelde herstelfragmenten");
        AddAdditional(WindowsUiStringKey.LastFailure, "Letzter Fehler", "Último fallo", "Ultimo errore", "Laatste fout");
        AddAdditional(WindowsUiStringKey.Latency, "Latenz", "Latencia", "Latenza", "Latentie");
        AddAdditional(
            WindowsUiStringKey.NoLatencySamplesYet,
            "Noch keine Latenzwerte",
            "Sin muestras de latencia",
            "Nessun campione di latenza",
            "Nog geen latentiemonsters");
        // A separate key from Input: Spanish and Dutch coincide (Entrada, Invoer), Italian uses
        // Ingresso for both, and German uses Eingang here against Eingabe for Input;
        // NoDefaultInput and UnknownInput keep Eingang.
        AddAdditional(WindowsUiStringKey.DiagnosticInput, "Eingang", "Entrada", "Ingresso", "Invoer");
        AddAdditional(WindowsUiStringKey.NoDefaultInput, "Kein Standardeingang", "Sin entrada predeterminada", "Nessun ingresso predefinito", "Geen standaardinvoer");
        AddAdditional(WindowsUiStringKey.UnknownInput, "Unbekannter Eingang", "Entrada desconocida", "Ingresso sconosciuto", "Onbekende invoer");
        AddAdditional(WindowsUiStringKey.DebugArtifacts, "Debug-Artefakte", "Artefactos de depuración", "Artefatti di debug", "Debugartefacten");
        AddAdditional(WindowsUiStringKey.CopyReport, "Bericht kopieren", "Copiar informe", "Copia rapporto", "Rapport kopiëren");
        AddAdditional(
            WindowsUiStringKey.SaveLatestDictationAudio,
            "Letztes Diktataudio zum Debuggen speichern",
            "Guardar el último audio de dictado para depuración",
            "Salva l'ultimo audio di dettatura per il debug",
            "Laatste dicteeraudio opslaan voor debugging");
        // States a retention rule: once enabled, the latest WAV stays on disk until the next
        // recording or until the option is turned off, so the text describes keeping only the
        // newest file.
        AddAdditional(
            WindowsUiStringKey.DiagnosticAudioHint,
            "Datenschutzsensible optionale Einstellung. Wenn aktiviert, bleibt die neueste WAV bis zur nächsten Aufnahme oder bis zur Deaktivierung auf der Festplatte.",
            "Opción sensible para la privacidad. Una vez activada, el último WAV permanece en disco hasta la siguiente grabación o hasta desactivar la opción.",
            "Opzione sensibile per la privacy. Una volta attivata, l'ultimo WAV resta sul disco fino alla registrazione successiva o alla disattivazione.",
            "Privacygevoelige optionele instelling. Indien ingeschakeld blijft de nieuwste WAV op schijf tot de volgende opname of tot u de optie uitschakelt.");
        AddAdditional(WindowsUiStringKey.About, "Info", "Acerca de", "Informazioni", "Info");
        AddAdditional(
            WindowsUiStringKey.AboutProduct,
            "Rensalor Windows alpha",
            "Rensalor Windows alpha",
            "Rensalor Windows alpha",
            "Rensalor Windows alpha");
        AddAdditional(
            WindowsUiStringKey.AboutHint,
            "Übernimmt die Informationsarchitektur der Mac-Einstellungen, während Windows-spezifische Funktionen ergänzt werden.",
            "Retoma la arquitectura de información de los ajustes de Mac mientras se completan las funciones específicas de Windows.",
            "Riprende l'architettura informativa delle impostazioni Mac mentre le funzioni specifiche di Windows vengono completate.",
            "Neemt de informatiearchitectuur van de Mac-instellingen over terwijl Windows-specifieke functies worden ingevuld.");
        AddAdditional(
            WindowsUiStringKey.SessionTranscript,
            "Sitzungstranskription",
            "Transcripción de la sesión",
            "Trascrizione della sessione",
            "Sessietranscriptie");
        AddAdditional(
            WindowsUiStringKey.AudioWaveform,
            "Audio-Wellenform",
            "Forma de onda de audio",
            "Forma d’onda audio",
            "Audiogolfvorm");
        AddAdditional(
            WindowsUiStringKey.LiveTranscription,
            "Live-Transkription",
            "Transcripción en directo",
            "Trascrizione in tempo reale",
            "Live transcriptie");
        AddAdditional(
            WindowsUiStringKey.PostProcessed,
            "Nachbearbeitet",
            "Posprocesada",
            "Post-elaborata",
            "Nabewerkt");
        // Identical to LastTranscription in every slot; the two are separate literals and change
        // independently.
        AddAdditional(
            WindowsUiStringKey.LatestTranscript,
            "Letzte Transkription",
            "Última transcripción",
            "Ultima trascrizione",
            "Laatste transcriptie");
        AddAdditional(WindowsUiStringKey.DiagnosticNone, "Keine", "Ninguno", "Nessuno", "Geen");
        // Pending count first, failed count second, joined by a middle dot; with 2 and 1 the
        // German slot gives 2 ausstehend · 1 fehlgeschlagen. OfflineRecoveryCounts extends the
        // pattern to three numbers.
        AddAdditional(WindowsUiStringKey.DiagnosticQueueFormat, "{0} ausstehend · {1} fehlgeschlagen", "{0} pendientes · {1} en error", "{0} in attesa · {1} in errore", "{0} in wachtrij · {1} mislukt");
        // Needs three arguments in the order pending, failed, recovered; with 2, 1 and 5 the
        // Italian slot gives 2 crittografati in attesa · 1 in errore · 5 recuperati. The pending
        // count is called encrypted here, unlike the two-number DiagnosticQueueFormat.
        AddAdditional(
            WindowsUiStringKey.OfflineRecoveryCounts,
            "{0} verschlüsselt ausstehend · {1} fehlgeschlagen · {2} wiederhergestellt",
            "{0} cifrados pendientes · {1} en error · {2} recuperados",
            "{0} crittografati in attesa · {1} in errore · {2} recuperati",
            "{0} versleuteld in wachtrij · {1} mislukt · {2} hersteld");
        // Four slots; only the words for session and chunk are translated, while {0}, {3} and the
        // dots sit identically in every language. RecoveredTranscriptSimple keeps just the outer
        // two values as {0} · {1}, dropping the session and chunk parts.
        AddAdditional(
            WindowsUiStringKey.RecoveredTranscriptSession,
            "{0} · Sitzung {1} · Abschnitt {2} · {3}",
            "{0} · sesión {1} · fragmento {2} · {3}",
            "{0} · sessione {1} · segmento {2} · {3}",
            "{0} · sessie {1} · fragment {2} · {3}");
        AddAdditional(WindowsUiStringKey.RecoveredTranscriptSimple, "{0} · {1}", "{0} · {1}", "{0} · {1}", "{0} · {1}");
        // Identical in every slot to CoachWelcomeTitle; the Spanish exclamation is paired with an
        // opening ¡ in both.
        AddAdditional(
            WindowsUiStringKey.OnboardingWelcomeTitle,
            "Willkommen bei Rensalor!",
            "¡Bienvenido a Rensalor!",
            "Benvenuto su Rensalor!",
            "Welkom bij Rensalor!");
        AddAdditional(
            WindowsUiStringKey.OnboardingGetStarted,
            "Loslegen",
            "Comenzar",
            "Inizia",
            "Aan de slag");
        AddAdditional(
            WindowsUiStringKey.OnboardingQuitRensalor,
            "Rensalor beenden",
            "Salir de Rensalor",
            "Esci da Rensalor",
            "Rensalor afsluiten");
        // {0} sits where the sentence says to press, once to start and again to stop.
        // CoachWelcomeBody and OnboardingDictateInstruction use the same toggle wording with the
        // pressed item in {0}.
        AddAdditional(
            WindowsUiStringKey.OnboardingWelcomeBody,
            "Rensalor transkribiert Ihre Stimme unter Windows in Text. Es lebt im Infobereich. Drücken Sie {0}, um zu diktieren, und erneut, um zu stoppen.",
            "Rensalor transcribe tu voz a texto en Windows. Vive en el área de notificación. Pulsa {0} para dictar y vuelve a pulsarlo para detenerte.",
            "Rensalor trascrive la tua voce in testo su Windows. Vive nell'area di notifica. Premi {0} per dettare, poi premilo di nuovo per fermarti.",
            "Rensalor transcribeert uw stem naar tekst op Windows. Het staat in het systeemvak. Druk op {0} om te dicteren en druk nogmaals om te stoppen.");
        AddAdditional(
            WindowsUiStringKey.OnboardingMicrophoneTitle,
            "Mikrofonzugriff",
            "Acceso al micrófono",
            "Accesso al microfono",
            "Microfoontoegang");
        // Repeats in onboarding form the point of the microphone detail texts: Windows desktop
        // apps have no one-click microphone grant, so the reader is sent to the privacy settings
        // only if dictation is silent.
        AddAdditional(
            WindowsUiStringKey.OnboardingMicrophoneBody,
            "Rensalor verwendet Ihr Mikrofon, um Ihre Stimme zu transkribieren. Windows-Desktop-Apps haben keine Ein-Klick-Mikrofonfreigabe: Öffnen Sie die Datenschutzeinstellungen für das Mikrofon, wenn das Diktat still ist, und fahren Sie dann fort.",
            "Rensalor usa tu micrófono para transcribir tu voz. Las aplicaciones de escritorio de Windows no tienen un permiso de micrófono con un clic: abre la configuración de privacidad del micrófono si el dictado está en silencio y continúa.",
            "Rensalor usa il microfono per trascrivere la tua voce. Le app desktop Windows non hanno un'autorizzazione microfono con un clic: apri le impostazioni sulla privacy del microfono se la dettatura è silenziosa, poi continua.",
            "Rensalor gebruikt uw microfoon om uw stem te transcriberen. Windows-bureaublad-apps hebben geen microfoontoestemming met één klik: open de privacy-instellingen voor de microfoon als het dictaat stil is en ga daarna verder.");
        AddAdditional(
            WindowsUiStringKey.OnboardingSignInTitle,
            "Anmelden",
            "Iniciar sesión",
            "Accedi",
            "Inloggen");
        AddAdditional(
            WindowsUiStringKey.OnboardingSignInSubtitle,
            "Geben Sie Ihre E-Mail ein, um einen Anmeldelink zu erhalten, oder fahren Sie mit Google fort.",
            "Ingresa tu email para recibir un enlace de acceso, o continúa con Google.",
            "Inserisci la tua email per ricevere un link di accesso, oppure continua con Google.",
            "Voer uw e-mail in om een inloglink te ontvangen, of ga verder met Google.");
        AddAdditional(
            WindowsUiStringKey.OnboardingShortcutTitle,
            "Ihr Aufnahme-Tastenkürzel",
            "Tu atajo de grabación",
            "La scorciatoia di registrazione",
            "Uw opnamesneltoets");
        // Besides the press rule, it warns that inserting into elevated or administrator windows
        // may fail and that Windows offers no permission to fix it, placing that limit with the
        // platform rather than with a setting.
        AddAdditional(
            WindowsUiStringKey.OnboardingShortcutBody,
            "Verwenden Sie {0} in jeder App. Einmal drücken startet oder stoppt die Aufnahme; zweimal drücken öffnet Textaktionen. Das Einfügen in Fenster mit erhöhten Rechten oder in Administratorfenster kann fehlschlagen. Windows bietet keine Berechtigung, die das behebt.",
            "Usa {0} en cualquier app. Pulsa una vez para iniciar o detener; pulsa dos veces para abrir las acciones de texto. La inserción en una ventana con privilegios elevados o de administrador puede fallar. Windows no ofrece un permiso que lo corrija.",
            "Usa {0} in qualsiasi app. Premi una volta per avviare o fermare; premi due volte per aprire le azioni sul testo. L'inserimento in una finestra con privilegi elevati o di amministratore può non riuscire. Windows non fornisce un'autorizzazione per correggerlo.",
            "Gebruik {0} in elke app. Druk eenmaal om te starten of te stoppen; druk tweemaal om tekstacties te openen. Invoegen in een venster met verhoogde bevoegdheden of een beheerdersvenster kan mislukken. Windows biedt geen machtiging die dat oplost.");
        AddAdditional(
            WindowsUiStringKey.OnboardingLanguageTitle,
            "Sprache auswählen",
            "Elige tu idioma",
            "Scegli la lingua",
            "Kies uw taal");
        AddAdditional(
            WindowsUiStringKey.OnboardingLanguageBody,
            "Die automatische Erkennung eignet sich für die meisten. Wählen Sie eine Sprache, wenn Sie immer dieselbe verwenden.",
            "La detección automática funciona bien para la mayoría. Elige un idioma si siempre dictas en el mismo.",
            "Il rilevamento automatico va bene per la maggior parte delle persone. Scegli una lingua se usi sempre la stessa.",
            "Automatische detectie werkt voor de meeste mensen. Kies één taal als u altijd dezelfde gebruikt.");
        // Asks the reader to stay signed in before retrying, which ties saving the spoken language
        // to a signed-in account in the text.
        AddAdditional(
            WindowsUiStringKey.OnboardingLanguageSaveFailed,
            "Ihre gesprochene Sprache konnte nicht gespeichert werden. Bleiben Sie angemeldet und versuchen Sie es erneut.",
            "No se pudo guardar tu idioma hablado. Permanece conectado e inténtalo de nuevo.",
            "Impossibile salvare la lingua parlata. Resta connesso e riprova.",
            "Kan uw gesproken taal niet opslaan. Blijf ingelogd en probeer het opnieuw.");
        AddAdditional(
            WindowsUiStringKey.OnboardingTestTitle,
            "Erstes Diktat testen",
            "Prueba tu primer dictado",
            "Prova la prima dettatura",
            "Test uw eerste dictaat");
        AddAdditional(
            WindowsUiStringKey.OnboardingTestPlaceholder,
            "Ihr Testdiktat erscheint hier…",
            "Tu transcripción de prueba aparecerá aquí…",
            "La trascrizione di prova apparirà qui…",
            "Uw testtranscriptie verschijnt hier…");
        AddAdditional(
            WindowsUiStringKey.OnboardingFinishWithoutTest,
            "Ohne Test abschließen",
            "Terminar sin probar",
            "Termina senza prova",
            "Voltooien zonder test");
        AddAdditional(
            WindowsUiStringKey.OnboardingDoneTitle,
            "Alles bereit!",
            "¡Todo listo!",
            "È tutto pronto!",
            "Alles is klaar!");
        AddAdditional(
            WindowsUiStringKey.OnboardingSettingsInstruction,
            "Klicken Sie im Infobereich auf Rensalor, um die Einstellungen zu öffnen",
            "Haz clic en Rensalor en el área de notificación para abrir ajustes",
            "Fai clic su Rensalor nell'area di notifica per le impostazioni",
            "Klik op Rensalor in het systeemvak voor instellingen");
        AddAdditional(
            WindowsUiStringKey.OnboardingLetsGo,
            "Los geht's",
            "Vamos",
            "Andiamo",
            "Laten we gaan");
        AddAdditional(
            WindowsUiStringKey.OnboardingFinishFailed,
            "Die Einrichtung konnte nicht abgeschlossen werden. Versuchen Sie es erneut.",
            "No se pudo terminar la configuración. Inténtalo de nuevo.",
            "Impossibile completare la configurazione. Riprova.",
            "Kan de installatie niet voltooien. Probeer het opnieuw.");
        AddAdditional(
            WindowsUiStringKey.OnboardingSignInCancelled,
            "Die Anmeldung wurde abgebrochen.",
            "El inicio de sesión se canceló.",
            "L'accesso è stato annullato.",
            "Het inloggen is geannuleerd.");
        AddAdditional(
            WindowsUiStringKey.OnboardingOpeningGoogle,
            "Google wird geöffnet...",
            "Abriendo Google...",
            "Apertura di Google...",
            "Google openen...");
        AddAdditional(
            WindowsUiStringKey.OnboardingFinishGoogleInBrowser,
            "Schließen Sie die Anmeldung in Ihrem Browser ab.",
            "Termina el inicio de sesión en el navegador.",
            "Completa l'accesso nel browser.",
            "Rond het inloggen af in uw browser.");
        AddAdditional(
            WindowsUiStringKey.OnboardingGoogleTimedOut,
            "Die Google-Anmeldung ist abgelaufen.",
            "El inicio de sesión con Google ha caducado.",
            "L'accesso Google è scaduto.",
            "Het Google-inloggen is verlopen.");
        // Says setup can continue once the finished transcription appears and that inserting into
        // this window is not required; {0} is the item to press.
        AddAdditional(
            WindowsUiStringKey.OnboardingTestBody,
            "Drücken Sie {0} und sprechen Sie einen kurzen Satz. Wenn die fertige Transkription erscheint, kann die Einrichtung fortgesetzt werden. Das Einfügen in dieses Fenster ist nicht erforderlich.",
            "Pulsa {0} y di una frase corta. Cuando aparezca la transcripción terminada, la configuración puede continuar. No es necesario insertar en esta ventana.",
            "Premi {0} e pronuncia una breve frase. Quando appare la trascrizione terminata, la configurazione può continuare. L'inserimento in questa finestra non è richiesto.",
            "Druk op {0} en spreek een korte zin. Wanneer de voltooide transcriptie verschijnt, kan de installatie doorgaan. Invoegen in dit venster is niet vereist.");
        AddAdditional(
            WindowsUiStringKey.OnboardingDictateInstruction,
            "Drücken Sie {0} zum Starten und erneut zum Beenden",
            "Pulsa {0} para empezar y vuelve a pulsarlo para detenerte",
            "Premi {0} per iniziare, poi premilo di nuovo per fermarti",
            "Druk op {0} om te starten en druk nogmaals om te stoppen");
        // Lists three double-press uses, rewrite, translate and check, the same three as
        // CoachFirstTranscriptionBody; Rewrite and Translate are also standalone action labels
        // further down.
        AddAdditional(
            WindowsUiStringKey.OnboardingActionsInstruction,
            "Drücken Sie {0} zweimal zum Umschreiben, Übersetzen oder Prüfen",
            "Pulsa dos veces {0} para reescribir, traducir o corregir",
            "Premi due volte {0} per riscrivere, tradurre o correggere",
            "Druk tweemaal op {0} om te herschrijven, vertalen of corrigeren");
        AddAdditional(
            WindowsUiStringKey.CoachWelcomeTitle,
            "Willkommen bei Rensalor!",
            "¡Bienvenido a Rensalor!",
            "Benvenuto su Rensalor!",
            "Welkom bij Rensalor!");
        AddAdditional(
            WindowsUiStringKey.CoachWelcomeBody,
            "Suchen Sie Rensalor in Ihrem Infobereich. Drücken Sie {0}, um zu diktieren, und erneut, um zu stoppen.",
            "Busca Rensalor en el área de notificación. Pulsa {0} para dictar y vuelve a pulsarlo para detenerte.",
            "Cerca Rensalor nell'area di notifica. Premi {0} per dettare, poi premilo di nuovo per fermarti.",
            "Zoek Rensalor in het systeemvak. Druk op {0} om te dicteren en druk nogmaals om te stoppen.");
        AddAdditional(
            WindowsUiStringKey.CoachFirstWeekTitle,
            "Eine Woche mit Rensalor!",
            "¡Una semana con Rensalor!",
            "Una settimana con Rensalor!",
            "Een week met Rensalor!");
        // Word count in {0}, minutes saved in {1} after a tilde marking an estimate; with 1200 and
        // 20 the Dutch slot gives U heeft 1200 woorden getranscribeerd en ~20 minuten typen
        // bespaard. Ga zo door! The tilde is literal in all four languages.
        AddAdditional(
            WindowsUiStringKey.CoachFirstWeekBody,
            "Sie haben {0} Wörter transkribiert und ~{1} Minuten Tippzeit gespart. Weiter so!",
            "Has transcrito {0} palabras y ahorrado ~{1} minutos de escritura. ¡Sigue así!",
            "Hai trascritto {0} parole e risparmiato ~{1} minuti di digitazione. Continua così!",
            "U heeft {0} woorden getranscribeerd en ~{1} minuten typen bespaard. Ga zo door!");
        AddAdditional(
            WindowsUiStringKey.CoachDailyNudgeTitle,
            "Vergessen Sie Rensalor nicht!",
            "¡No olvides Rensalor!",
            "Non dimenticare Rensalor!",
            "Vergeet Rensalor niet!");
        // The 3× speed claim is a literal with the multiplication sign, shared with
        // CoachFiveHundredWordsBody; {0} is the item to press.
        AddAdditional(
            WindowsUiStringKey.CoachDailyNudgeBody,
            "Sie haben gestern nichts transkribiert. Drücken Sie {0} und sprechen Sie — 3× schneller als Tippen.",
            "No transcribiste nada ayer. Pulsa {0} y habla — es 3× más rápido que escribir.",
            "Non hai trascritto nulla ieri. Premi {0} e parla — è 3× più veloce che digitare.",
            "U heeft gisteren niets getranscribeerd. Druk op {0} en spreek — 3× sneller dan typen.");
        AddAdditional(
            WindowsUiStringKey.CoachFirstTranscriptionTitle,
            "Ihre erste Transkription!",
            "¡Tu primera transcripción!",
            "La tua prima trascrizione!",
            "Uw eerste transcriptie!");
        AddAdditional(
            WindowsUiStringKey.CoachFirstTranscriptionBody,
            "Drücken Sie {0} zweimal, um markierten Text umzuschreiben, zu übersetzen oder die Rechtschreibung zu prüfen.",
            "Pulsa dos veces {0} para reescribir, traducir o corregir cualquier texto seleccionado.",
            "Premi due volte {0} per riscrivere, tradurre o correggere l'ortografia del testo selezionato.",
            "Druk tweemaal op {0} om geselecteerde tekst te herschrijven, vertalen of de spelling te controleren.");
        // The milestone 500 is written into the title text, not taken from a placeholder.
        AddAdditional(
            WindowsUiStringKey.CoachFiveHundredWordsTitle,
            "500 Wörter transkribiert!",
            "¡500 palabras transcritas!",
            "500 parole trascritte!",
            "500 woorden getranscribeerd!");
        AddAdditional(
            WindowsUiStringKey.CoachFiveHundredWordsBody,
            "Sie sprechen 3× schneller als Sie tippen. Stellen Sie sich vor, wie viel Zeit Sie diesen Monat sparen!",
            "Hablas 3× más rápido que escribiendo. ¡Imagina cuánto tiempo ahorrarás este mes!",
            "Parli 3× più veloce che digitare. Immagina quanto tempo risparmierai questo mese!",
            "U spreekt 3× sneller dan typen. Stel u voor hoeveel tijd u deze maand bespaart!");
        AddAdditional(
            WindowsUiStringKey.CoachTtsDiscoveryTitle,
            "Neu: KI-Sprachausgabe!",
            "¡Nuevo: Voz IA!",
            "Nuovo: Voce IA!",
            "Nieuw: AI-spraakuitvoer!");
        AddAdditional(
            WindowsUiStringKey.CoachTtsDiscoveryBody,
            "Rensalor kann Ihren Text jetzt mit Mistral Voxtral TTS vorlesen. Möchten Sie es ausprobieren?",
            "Rensalor ahora puede leer tu texto en voz alta con Mistral Voxtral TTS. ¿Quieres probarlo?",
            "Rensalor ora può leggere il testo ad alta voce con Mistral Voxtral TTS. Vuoi provarlo?",
            "Rensalor kan nu uw tekst voorlezen met Mistral Voxtral TTS. Wilt u het proberen?");
        // Three daily bodies for three cases: nothing transcribed yet ({0} is the item to press),
        // idle in the last 24 hours ({0} is the total), and active ({0} words in 24 hours, {1}
        // total). The emoji are literal; with 150 and 4000 the active German text reads 🔥 150
        // Wörter in den letzten 24 h · 🚀 4000 insgesamt — weiter so!
        AddAdditional(
            WindowsUiStringKey.DailyStatsFirstUseBody,
            "Sie haben noch nichts transkribiert — drücken Sie {0} und sprechen Sie los!",
            "Aún no has transcrito nada — pulsa {0} y empieza a hablar.",
            "Non hai ancora trascritto nulla — premi {0} e inizia a parlare!",
            "U heeft nog niets getranscribeerd — druk op {0} en begin te spreken!");
        AddAdditional(
            WindowsUiStringKey.DailyStatsInactiveBody,
            "🚀 {0} Wörter insgesamt! Sie haben Rensalor in den letzten 24 h nicht genutzt — legen Sie los.",
            "🚀 ¡{0} palabras en total! No has usado Rensalor en las últimas 24 h — pruébalo.",
            "🚀 {0} parole in totale! Non hai usato Rensalor nelle ultime 24 h — dai un'occhiata.",
            "🚀 {0} woorden in totaal! U heeft Rensalor de afgelopen 24 u niet gebruikt — ga ervoor.");
        AddAdditional(
            WindowsUiStringKey.DailyStatsActiveBody,
            "🔥 {0} Wörter in den letzten 24 h · 🚀 {1} insgesamt — weiter so!",
            "🔥 {0} palabras en las últimas 24 h · 🚀 {1} en total — ¡sigue así!",
            "🔥 {0} parole nelle ultime 24 h · 🚀 {1} in totale — continua così!",
            "🔥 {0} woorden in de afgelopen 24 u · 🚀 {1} in totaal — ga zo door!");
        AddAdditional(
            WindowsUiStringKey.UpgradeLimitTitle,
            "Kostenloses Limit erreicht",
            "Has alcanzado tu límite gratuito",
            "Hai raggiunto il limite gratuito",
            "Gratis limiet bereikt");
        AddAdditional(
            WindowsUiStringKey.UpgradeBody,
            "Upgraden Sie auf Pro für unbegrenzte Transkriptionen, Aktionen und Übersetzungen — ohne jede Begrenzung.",
            "Pasa a Pro para transcripciones, acciones y traducciones ilimitadas — sin ningún tope.",
            "Passa a Pro per trascrizioni, azioni e traduzioni illimitate — senza alcun limite.",
            "Upgrade naar Pro voor onbeperkte transcripties, acties en vertalingen — zonder limiet.");
        AddAdditional(WindowsUiStringKey.GoPro, "Pro werden", "Hazte Pro", "Passa a Pro", "Ga Pro");
        // The two footers differ only in when the allowance resets: next week for the weekly one
        // and tomorrow for the trial one; both end with the same Pro offer after a middle dot.
        AddAdditional(
            WindowsUiStringKey.UpgradeFooterWeekly,
            "Wird nächste Woche zurückgesetzt · oder jetzt Pro werden",
            "Se reinicia la próxima semana · o hazte Pro ahora",
            "Si resetta la prossima settimana · o passa a Pro ora",
            "Reset volgende week · of ga nu Pro");
        AddAdditional(
            WindowsUiStringKey.UpgradeFooterTrial,
            "Wird morgen zurückgesetzt · oder jetzt Pro werden",
            "Se reinicia mañana · o hazte Pro ahora",
            "Si resetta domani · o passa a Pro ora",
            "Reset morgen · of ga nu Pro");
        AddAdditional(
            WindowsUiStringKey.HeardAboutTitle,
            "Wo haben Sie von Rensalor erfahren?",
            "¿Dónde conociste Rensalor?",
            "Come hai conosciuto Rensalor?",
            "Waar heeft u over Rensalor gehoord?");
        // Tells the reader to skip if they prefer, using the verb of the Skip label (Überspringen,
        // Omitir, Salta, Overslaan), inflected to fit the sentence in Spanish and Dutch.
        AddAdditional(
            WindowsUiStringKey.HeardAboutBody,
            "Das hilft uns zu verstehen, wie man Rensalor findet. Überspringen Sie, wenn Sie nichts sagen möchten.",
            "Esto nos ayuda a entender cómo se descubre Rensalor. Omite si prefieres no decirlo.",
            "Questo ci aiuta a capire come si scopre Rensalor. Salta se preferisci non dirlo.",
            "Dit helpt ons te begrijpen hoe mensen Rensalor vinden. Sla over als u het liever niet zegt.");
        // The three service names stay the same in all slots; only the last two options, friend
        // and other, are translated.
        AddAdditional(WindowsUiStringKey.HeardAboutReddit, "Reddit", "Reddit", "Reddit", "Reddit");
        AddAdditional(WindowsUiStringKey.HeardAboutLinkedIn, "LinkedIn", "LinkedIn", "LinkedIn", "LinkedIn");
        AddAdditional(WindowsUiStringKey.HeardAboutGoogle, "Google", "Google", "Google", "Google");
        AddAdditional(WindowsUiStringKey.HeardAboutFriend, "Freund", "Un amigo", "Un amico", "Een vriend");
        AddAdditional(WindowsUiStringKey.HeardAboutOther, "Andere", "Otro", "Altro", "Anders");
        AddAdditional(
            WindowsUiStringKey.DeleteAccountTitle,
            "Rensalor-Konto löschen",
            "Eliminar cuenta de Rensalor",
            "Elimina account Rensalor",
            "Rensalor-account verwijderen");
        AddAdditional(
            WindowsUiStringKey.DeleteAccountHeading,
            "Dieses Konto dauerhaft löschen",
            "Eliminar esta cuenta permanentemente",
            "Elimina definitivamente questo account",
            "Dit account permanent verwijderen");
        // Lists what deletion removes: the account, the cloud dictionary, usage data and
        // subscription access. AccountDeletedBody later confirms the account and cloud data were
        // removed, so the two lists should stay consistent.
        AddAdditional(
            WindowsUiStringKey.DeleteAccountWarning,
            "Dadurch werden Ihr Rensalor-Konto, das Cloud-Wörterbuch, Nutzungsdaten und der Abonnementzugriff gelöscht. Dies kann nicht rückgängig gemacht werden.",
            "Esto elimina tu cuenta de Rensalor, el diccionario en la nube, los datos de uso y el acceso a la suscripción. Esta acción no se puede deshacer.",
            "Questo elimina l'account Rensalor, il dizionario cloud, i dati di utilizzo e l'accesso all'abbonamento. L'operazione è irreversibile.",
            "Hiermee worden uw Rensalor-account, cloudwoordenboek, gebruiksgegevens en abonnementstoegang verwijderd. Dit kan niet ongedaan worden gemaakt.");
        AddAdditional(
            WindowsUiStringKey.ConfirmAccountEmail,
            "E-Mail-Adresse des Kontos bestätigen",
            "Confirmar el email de la cuenta",
            "Conferma l'email dell'account",
            "E-mailadres van account bevestigen");
        // The word DELETE is uppercase English in all four languages, as is the repeat in
        // TypeDeleteExactly; every reader is asked to type the same word, so translating it here
        // would change what the text asks them to type.
        AddAdditional(
            WindowsUiStringKey.TypeDelete,
            "DELETE eingeben",
            "Escribe DELETE",
            "Digita DELETE",
            "Typ DELETE");
        AddAdditional(
            WindowsUiStringKey.CurrentPasswordIfSet,
            "Aktuelles Passwort (nur wenn dieses Konto eines hat)",
            "Contraseña actual (solo si esta cuenta tiene una)",
            "Password attuale (solo se questo account ne ha una)",
            "Huidig wachtwoord (alleen als dit account er een heeft)");
        AddAdditional(
            WindowsUiStringKey.DeletePermanently,
            "Dauerhaft löschen",
            "Eliminar permanentemente",
            "Elimina definitivamente",
            "Permanent verwijderen");
        AddAdditional(
            WindowsUiStringKey.EmailMismatch,
            "Die Bestätigungs-E-Mail stimmt nicht mit diesem Konto überein.",
            "El email de confirmación no coincide con esta cuenta.",
            "L'email di conferma non corrisponde a questo account.",
            "Het bevestigings-e-mailadres komt niet overeen met dit account.");
        AddAdditional(
            WindowsUiStringKey.TypeDeleteExactly,
            "Geben Sie DELETE genau ein, um fortzufahren.",
            "Escribe DELETE exactamente para continuar.",
            "Digita DELETE esattamente per continuare.",
            "Typ DELETE precies om door te gaan.");
        AddAdditional(
            WindowsUiStringKey.MagicLinkTitle,
            "Bei Rensalor anmelden",
            "Iniciar sesión en Rensalor",
            "Accedi a Rensalor",
            "Inloggen bij Rensalor");
        AddAdditional(
            WindowsUiStringKey.MagicLinkHeading,
            "Mit E-Mail fortfahren",
            "Continuar con el email",
            "Continua con l'email",
            "Doorgaan met e-mail");
        AddAdditional(
            WindowsUiStringKey.MagicLinkBody,
            "Rensalor sendet Ihnen einen sicheren, einmaligen Anmeldelink. Kein Passwort erforderlich.",
            "Rensalor te enviará un enlace de acceso seguro de un solo uso. No se requiere contraseña.",
            "Rensalor ti invierà un link di accesso sicuro monouso. Non è richiesta alcuna password.",
            "Rensalor stuurt u een beveiligde eenmalige inloglink. Er is geen wachtwoord nodig.");
        AddAdditional(
            WindowsUiStringKey.HaveReferralCode,
            "Empfehlungscode vorhanden?",
            "¿Tienes un código de referido?",
            "Hai un codice referral?",
            "Heeft u een verwijzingscode?");
        AddAdditional(
            WindowsUiStringKey.ReferralCode,
            "Empfehlungscode",
            "Código de referido",
            "Codice referral",
            "Verwijzingscode");
        AddAdditional(
            WindowsUiStringKey.SendSignInLink,
            "Anmeldelink senden",
            "Enviar enlace de acceso",
            "Invia link di accesso",
            "Inloglink verzenden");
        AddAdditional(
            WindowsUiStringKey.ResendLink,
            "Link erneut senden",
            "Reenviar enlace",
            "Invia di nuovo il link",
            "Link opnieuw verzenden");
        AddAdditional(
            WindowsUiStringKey.EnterValidEmail,
            "Geben Sie eine gültige E-Mail-Adresse ein.",
            "Introduce una dirección de email válida.",
            "Inserisci un indirizzo email valido.",
            "Voer een geldig e-mailadres in.");
        AddAdditional(
            WindowsUiStringKey.SendingSignInLink,
            "Ihr sicherer Anmeldelink wird gesendet...",
            "Enviando tu enlace de acceso seguro...",
            "Invio del link di accesso sicuro...",
            "Uw beveiligde inloglink wordt verzonden...");
        // {0} is where the address appears; the sentence then gives three steps in order: open the
        // link in the browser, confirm the sign-in, come back here.
        AddAdditional(
            WindowsUiStringKey.LinkSentToEmail,
            "Link an {0} gesendet. Öffnen Sie ihn im Browser, bestätigen Sie die Anmeldung und kehren Sie hierher zurück.",
            "Enlace enviado a {0}. Ábrelo en el navegador, confirma el inicio de sesión y vuelve aquí.",
            "Link inviato a {0}. Aprilo nel browser, conferma l'accesso e torna qui.",
            "Link verzonden naar {0}. Open hem in uw browser, bevestig het inloggen en kom hier terug.");
        AddAdditional(WindowsUiStringKey.SignedIn, "Angemeldet.", "Sesión iniciada.", "Accesso effettuato.", "Ingelogd.");
        // Quotes the ResendLink button text (Link erneut senden, Reenviar enlace, Invia di nuovo
        // il link, Link opnieuw verzenden) as the choice to make. SignInTimedOut quotes it the
        // same way, so rewording that button needs both sentences edited.
        AddAdditional(
            WindowsUiStringKey.LinkExpiredResend,
            "Dieser Link ist abgelaufen. Wählen Sie Link erneut senden, um einen neuen zu erhalten.",
            "Ese enlace caducó. Elige Reenviar enlace para obtener uno nuevo.",
            "Quel link è scaduto. Scegli Invia di nuovo il link per ottenerne uno nuovo.",
            "Die link is verlopen. Kies Link opnieuw verzenden om een nieuwe te krijgen.");
        // Two retry states share an opening clause: the network is unavailable, or the server
        // timed out. Both end with the word for retrying, while SignInTimedOut covers the case
        // where waiting has ended.
        AddAdditional(
            WindowsUiStringKey.WaitingNetworkRetry,
            "Warten auf die Linkbestätigung. Netzwerk nicht verfügbar; neuer Versuch...",
            "Esperando la confirmación del enlace. Red no disponible; reintentando...",
            "In attesa della conferma del link. Rete non disponibile; nuovo tentativo...",
            "Wachten op de linkbevestiging. Netwerk niet beschikbaar; opnieuw proberen...");
        AddAdditional(
            WindowsUiStringKey.WaitingTimeoutRetry,
            "Warten auf die Linkbestätigung. Der Server hat das Zeitlimit überschritten; neuer Versuch...",
            "Esperando la confirmación del enlace. El servidor ha caducado; reintentando...",
            "In attesa della conferma del link. Il server è scaduto; nuovo tentativo...",
            "Wachten op de linkbevestiging. De server is verlopen; opnieuw proberen...");
        AddAdditional(
            WindowsUiStringKey.SignInTimedOut,
            "Die Anmeldung ist abgelaufen. Wählen Sie Link erneut senden, um es erneut zu versuchen.",
            "El inicio de sesión ha caducado. Elige Reenviar enlace para intentarlo de nuevo.",
            "L'accesso è scaduto. Scegli Invia di nuovo il link per riprovare.",
            "Het inloggen is verlopen. Kies Link opnieuw verzenden om het opnieuw te proberen.");
        AddAdditional(
            WindowsUiStringKey.EditLearnedCorrection,
            "Gelernte Korrektur bearbeiten",
            "Editar corrección aprendida",
            "Modifica correzione appresa",
            "Geleerde correctie bewerken");
        // Count followed by the multiplication sign: 3 gives 3× gelernt, 3× aprendida, 3× appresa,
        // 3× geleerd. Spanish and Italian inflect the participle as feminine singular, agreeing
        // with the word for correction.
        AddAdditional(WindowsUiStringKey.LearnedCountFormat, "{0}× gelernt", "{0}× aprendida", "{0}× appresa", "{0}× geleerd");
        // The edit and delete automation strings take one value in {0} and share the same noun
        // phrase, so they read as a matched pair naming the same correction.
        AddAdditional(
            WindowsUiStringKey.EditLearnedCorrectionAutomation,
            "Gelernte Korrektur {0} bearbeiten",
            "Editar corrección aprendida {0}",
            "Modifica correzione appresa {0}",
            "Geleerde correctie {0} bewerken");
        AddAdditional(
            WindowsUiStringKey.DeleteLearnedCorrectionAutomation,
            "Gelernte Korrektur {0} löschen",
            "Eliminar corrección aprendida {0}",
            "Elimina correzione appresa {0}",
            "Geleerde correctie {0} verwijderen");
        AddAdditional(
            WindowsUiStringKey.LastTranscription,
            "Letzte Transkription",
            "Última transcripción",
            "Ultima trascrizione",
            "Laatste transcriptie");
        AddAdditional(
            WindowsUiStringKey.CopyLastTranscription,
            "Letzte Transkription kopieren",
            "Copiar última transcripción",
            "Copia l'ultima trascrizione",
            "Laatste transcriptie kopiëren");
        AddAdditional(
            WindowsUiStringKey.ShowInRensalor,
            "In Rensalor anzeigen",
            "Mostrar en Rensalor",
            "Mostra in Rensalor",
            "Tonen in Rensalor");
        AddAdditional(
            WindowsUiStringKey.ShowRensalor,
            "Rensalor anzeigen",
            "Mostrar Rensalor",
            "Mostra Rensalor",
            "Rensalor tonen");
        AddAdditional(WindowsUiStringKey.Exit, "Beenden", "Salir", "Esci", "Afsluiten");
        AddAdditional(
            WindowsUiStringKey.LastTranscriptionCopied,
            "Letzte Transkription kopiert.",
            "Última transcripción copiada.",
            "Ultima trascrizione copiata.",
            "Laatste transcriptie gekopieerd.");
        AddAdditional(
            WindowsUiStringKey.CouldNotCopy,
            "Kopieren nicht möglich",
            "No se pudo copiar",
            "Impossibile copiare",
            "Kan niet kopiëren");
        AddAdditional(
            WindowsUiStringKey.CouldNotCopyLastTranscription,
            "Die letzte Transkription konnte nicht kopiert werden.",
            "No se pudo copiar la última transcripción.",
            "Impossibile copiare l'ultima trascrizione.",
            "De laatste transcriptie kon niet worden gekopieerd.");
        AddAdditional(
            WindowsUiStringKey.RensalorFailed,
            "Rensalor fehlgeschlagen",
            "Error de Rensalor",
            "Rensalor non riuscito",
            "Rensalor mislukt");
        // Pure layout: {0}, a colon, a space, {1}, identical in all four slots. string.Format with
        // Fehler and Zeitüberschreitung gives Fehler: Zeitüberschreitung.
        AddAdditional(
            WindowsUiStringKey.StatusWithDetail,
            "{0}: {1}",
            "{0}: {1}",
            "{0}: {1}",
            "{0}: {1}");
        AddAdditional(
            WindowsUiStringKey.RensalorStatus,
            "Rensalor - {0}",
            "Rensalor - {0}",
            "Rensalor - {0}",
            "Rensalor - {0}");
        AddAdditional(
            WindowsUiStringKey.DictionaryUpdated,
            "Wörterbuch aktualisiert",
            "Diccionario actualizado",
            "Dizionario aggiornato",
            "Woordenboek bijgewerkt");
        // One word goes into {0} inside each language's quotation marks („…“, «…», '…').
        // AutoLearnMultipleAdded is the plural form, taking the count in {0} and the word list in
        // {1}.
        AddAdditional(
            WindowsUiStringKey.AutoLearnSingleAdded,
            "„{0}“ zum Wörterbuch hinzugefügt",
            "«{0}» añadido al diccionario",
            "«{0}» aggiunto al dizionario",
            "'{0}' toegevoegd aan woordenboek");
        // With 3 and Alpha, Beta, Gamma, the German slot gives 3 Wörter hinzugefügt: Alpha, Beta,
        // Gamma. The list arrives as one preformatted string, since there is only one placeholder
        // for it.
        AddAdditional(
            WindowsUiStringKey.AutoLearnMultipleAdded,
            "{0} Wörter hinzugefügt: {1}",
            "{0} palabras añadidas: {1}",
            "{0} parole aggiunte: {1}",
            "{0} woorden toegevoegd: {1}");
        AddAdditional(WindowsUiStringKey.ActionsTitle, "Aktionen", "Acciones", "Azioni", "Acties");
        AddAdditional(WindowsUiStringKey.RensalorActions, "Rensalor-Aktionen", "Acciones de Rensalor", "Azioni Rensalor", "Rensalor-acties");
        // Action names use the infinitive in Italian too (Riscrivere, Tradurre, Riassumere),
        // unlike the imperative Italian button verbs at the top of the method.
        AddAdditional(WindowsUiStringKey.Rewrite, "Umschreiben", "Reescribir", "Riscrivere", "Herschrijven");
        AddAdditional(WindowsUiStringKey.Translate, "Übersetzen", "Traducir", "Tradurre", "Vertalen");
        AddAdditional(WindowsUiStringKey.Summarize, "Zusammenfassen", "Resumir", "Riassumere", "Samenvatten");
        AddAdditional(WindowsUiStringKey.Summary, "Zusammenfassung", "Resumen", "Riepilogo", "Samenvatting");
        AddAdditional(WindowsUiStringKey.CopySummary, "Zusammenfassung kopieren", "Copiar resumen", "Copia riepilogo", "Samenvatting kopiëren");
        AddAdditional(WindowsUiStringKey.SpellCheck, "Rechtschreibprüfung", "Ortografía", "Ortografia", "Spellingcontrole");
        AddAdditional(WindowsUiStringKey.Speak, "Vorlesen", "Leer", "Leggi", "Voorlezen");
        AddAdditional(WindowsUiStringKey.CustomAction, "Benutzerdefinierte Aktion", "Acción personalizada", "Azione personalizzata", "Aangepaste actie");
        AddAdditional(WindowsUiStringKey.Action, "Aktion", "Acción", "Azione", "Actie");
        // Seven tone labels follow; the last keeps one text in all four slots, while the others
        // are translated adjectives.
        AddAdditional(WindowsUiStringKey.RewriteTone, "Umschreibton", "Tono de reescritura", "Tono di riscrittura", "Herschrijftoon");
        AddAdditional(WindowsUiStringKey.ToneStandard, "Standard", "Estándar", "Standard", "Standaard");
        AddAdditional(WindowsUiStringKey.ToneFormal, "Formell", "Formal", "Formale", "Formeel");
        AddAdditional(WindowsUiStringKey.ToneCasual, "Locker", "Informal", "Informale", "Informeel");
        AddAdditional(WindowsUiStringKey.ToneConcise, "Prägnant", "Conciso", "Conciso", "Beknopt");
        AddAdditional(WindowsUiStringKey.ToneFriendly, "Freundlich", "Amistoso", "Amichevole", "Vriendelijk");
        AddAdditional(WindowsUiStringKey.ToneAssertive, "Bestimmt", "Asertivo", "Assertivo", "Assertief");
        AddAdditional(WindowsUiStringKey.ToneMadMax, "Mad Max", "Mad Max", "Mad Max", "Mad Max");
        AddAdditional(WindowsUiStringKey.Original, "Original", "Original", "Originale", "Origineel");
        AddAdditional(WindowsUiStringKey.Result, "Ergebnis", "Resultado", "Risultato", "Resultaat");
        AddAdditional(WindowsUiStringKey.Changes, "Änderungen", "Cambios", "Modifiche", "Wijzigingen");
        AddAdditional(
            WindowsUiStringKey.NoSpellingErrors,
            "Keine Rechtschreib- oder Grammatikfehler gefunden.",
            "No se encontraron errores de ortografía o gramática.",
            "Nessun errore ortografico o grammaticale trovato.",
            "Geen spel- of grammaticafouten gevonden.");
        // Recording, Listening, Stopping and Cleaning are in-progress labels; three end in three
        // dots, while Recording does not and RecordingEllipsis further down supplies the dotted
        // form.
        AddAdditional(WindowsUiStringKey.Recording, "Aufnahme", "Grabando", "Registrazione", "Opname");
        AddAdditional(WindowsUiStringKey.Listening, "Zuhören...", "Escuchando...", "Ascolto...", "Luisteren...");
        AddAdditional(WindowsUiStringKey.Stopping, "Stoppen...", "Deteniendo...", "Arresto...", "Stoppen...");
        AddAdditional(WindowsUiStringKey.Cleaning, "Bereinigen...", "Limpiando...", "Pulizia...", "Opschonen...");
        AddAdditional(
            WindowsUiStringKey.TranslatingTo,
            "Übersetzung nach {0}...",
            "Traduciendo a {0}...",
            "Traduzione verso {0}...",
            "Vertalen naar {0}...");
        AddAdditional(WindowsUiStringKey.NotSignedIn, "Nicht angemeldet.", "Sin sesión iniciada.", "Accesso non effettuato.", "Niet ingelogd.");
        AddAdditional(WindowsUiStringKey.SignedOut, "Abgemeldet.", "Sesión cerrada.", "Disconnesso.", "Uitgelogd.");
        AddAdditional(
            WindowsUiStringKey.SignedInAs,
            "Angemeldet als {0}",
            "Sesión iniciada como {0}",
            "Accesso effettuato come {0}",
            "Ingelogd als {0}");
        // Account name in {0}, plan in {1} inside parentheses. PlanPro and PlanFree carry their
        // own prefix (Tarif:, Plan:, Piano:), so string.Format of the German slot with admin and
        // PlanFree's German text gives Angemeldet als admin (Tarif: Kostenlos).
        AddAdditional(
            WindowsUiStringKey.SignedInAsPlan,
            "Angemeldet als {0} ({1})",
            "Sesión iniciada como {0} ({1})",
            "Accesso effettuato come {0} ({1})",
            "Ingelogd als {0} ({1})");
        AddAdditional(WindowsUiStringKey.PlanPro, "Tarif: Rensalor Pro", "Plan: Rensalor Pro", "Piano: Rensalor Pro", "Plan: Rensalor Pro");
        AddAdditional(WindowsUiStringKey.PlanFree, "Tarif: Kostenlos", "Plan: Gratis", "Piano: Gratis", "Plan: Gratis");
        AddAdditional(WindowsUiStringKey.ReferralCopied, "Empfehlungslink kopiert.", "Enlace de referido copiado.", "Link di referral copiato.", "Verwijzingslink gekopieerd.");
        AddAdditional(
            WindowsUiStringKey.ReferralCopyFailed,
            "Der Empfehlungslink konnte nicht kopiert werden.",
            "No se pudo copiar el enlace de referido.",
            "Impossibile copiare il link di referral.",
            "Kan de verwijzingslink niet kopiëren.");
        AddAdditional(WindowsUiStringKey.DailyAllowance, "Tägliches Kontingent", "Cuota diaria", "Quota giornaliera", "Dagelijks quotum");
        AddAdditional(
            WindowsUiStringKey.WeeklyAllowance,
            "Wöchentliches Kontingent",
            "Cuota semanal",
            "Quota settimanale",
            "Wekelijks quotum");
        AddAdditional(
            WindowsUiStringKey.MonthlyAllowance,
            "Monatliches Kontingent",
            "Cuota mensual",
            "Quota mensile",
            "Maandelijks quotum");
        // {0} then {1} joined by a middle dot and the word for reset; with Wöchentliches
        // Kontingent and morgen the German slot gives Wöchentliches Kontingent · Zurücksetzung
        // morgen.
        AddAdditional(WindowsUiStringKey.AllowanceResets, "{0} · Zurücksetzung {1}", "{0} · reinicio {1}", "{0} · reimpostazione {1}", "{0} · reset {1}");
        // {0} and {1} are joined with no space, so any space before a unit must be inside {1};
        // with 12 and the UsageMinutesSuffix text min the Dutch slot gives 12min / onbeperkt.
        // AllowanceLimited puts the unit after the limit instead: 12, 60 and min give 12 / 60min.
        AddAdditional(WindowsUiStringKey.AllowanceUnlimited, "{0}{1} / unbegrenzt", "{0}{1} / ilimitado", "{0}{1} / illimitato", "{0}{1} / onbeperkt");
        AddAdditional(WindowsUiStringKey.AllowanceLimited, "{0} / {1}{2}", "{0} / {1}{2}", "{0} / {1}{2}", "{0} / {1}{2}");
        AddAdditional(WindowsUiStringKey.UsageMinutesSuffix, "min", "min", "min", "min");
        AddAdditional(
            WindowsUiStringKey.LoadingUsage,
            "Aktuelle Nutzung wird geladen...",
            "Cargando el uso actual...",
            "Caricamento dell'utilizzo...",
            "Huidig gebruik laden...");
        AddAdditional(
            WindowsUiStringKey.UsageUnavailable,
            "Nutzung nicht verfügbar. Aktualisieren zum erneuten Versuch.",
            "Uso no disponible. Actualiza para reintentar.",
            "Utilizzo non disponibile. Aggiorna per riprovare.",
            "Gebruik niet beschikbaar. Vernieuw om opnieuw te proberen.");
        AddAdditional(
            WindowsUiStringKey.RefreshingUsage,
            "Kontonutzung wird aktualisiert...",
            "Actualizando el uso de la cuenta...",
            "Aggiornamento dell'utilizzo dell'account...",
            "Accountgebruik vernieuwen...");
        AddAdditional(
            WindowsUiStringKey.UsageUpToDate,
            "Die Nutzung ist aktuell.",
            "El uso está actualizado.",
            "L'utilizzo è aggiornato.",
            "Het gebruik is actueel.");
        AddAdditional(WindowsUiStringKey.CreatingCheckout, "Sichere Zahlung wird erstellt...", "Creando el pago seguro...", "Creazione del pagamento sicuro...", "Beveiligde betaalpagina maken...");
        AddAdditional(WindowsUiStringKey.CheckoutOpened, "Die Zahlung wurde in Ihrem Browser geöffnet.", "El pago se abrió en el navegador.", "Il pagamento si è aperto nel browser.", "De betaalpagina is in uw browser geopend.");
        AddAdditional(WindowsUiStringKey.OpeningSubscription, "Abonnementverwaltung wird geöffnet...", "Abriendo la gestión de suscripción...", "Apertura della gestione abbonamento...", "Abonnementsbeheer openen...");
        AddAdditional(WindowsUiStringKey.SubscriptionOpened, "Die Abonnementverwaltung wurde in Ihrem Browser geöffnet.", "La gestión de suscripción se abrió en el navegador.", "La gestione abbonamento si è aperta nel browser.", "Abonnementsbeheer is in uw browser geopend.");
        AddAdditional(WindowsUiStringKey.DeletingAccount, "Konto wird dauerhaft gelöscht...", "Eliminando la cuenta permanentemente...", "Eliminazione definitiva dell'account...", "Account permanent verwijderen...");
        AddAdditional(WindowsUiStringKey.AccountDeleted, "Konto gelöscht.", "Cuenta eliminada.", "Account eliminato.", "Account verwijderd.");
        AddAdditional(WindowsUiStringKey.AccountDeletedBody, "Ihr Rensalor-Konto und die Cloud-Daten wurden dauerhaft gelöscht.", "Tu cuenta de Rensalor y sus datos en la nube se eliminaron de forma permanente.", "Il tuo account Rensalor e i suoi dati cloud sono stati eliminati definitivamente.", "Uw Rensalor-account en de cloudgegevens zijn permanent verwijderd.");
        AddAdditional(WindowsUiStringKey.CouldNotDeleteAccount, "Konto konnte nicht gelöscht werden", "No se pudo eliminar la cuenta", "Impossibile eliminare l'account", "Kan account niet verwijderen");
        // Two variants: RateLimitedSeconds takes the wait in {0}, so 30 gives Riprova tra 30
        // secondi in Italian; RateLimitedSoon has no placeholder and states the same limit with an
        // unspecified wait.
        AddAdditional(
            WindowsUiStringKey.RateLimitedSeconds,
            "Rensalor ist vorübergehend begrenzt. Versuchen Sie es in {0} Sekunden erneut.",
            "Rensalor está temporalmente limitado. Inténtalo de nuevo en {0} segundos.",
            "Rensalor è temporaneamente limitato. Riprova tra {0} secondi.",
            "Rensalor is tijdelijk beperkt. Probeer het over {0} seconden opnieuw.");
        AddAdditional(
            WindowsUiStringKey.RateLimitedSoon,
            "Rensalor ist vorübergehend begrenzt. Versuchen Sie es in einem Moment erneut.",
            "Rensalor está temporalmente limitado. Inténtalo de nuevo en un momento.",
            "Rensalor è temporaneamente limitato. Riprova tra un istante.",
            "Rensalor is tijdelijk beperkt. Probeer het zo opnieuw.");
        AddAdditional(
            WindowsUiStringKey.DictationWindowNotReady,
            "Das Rensalor-Fenster ist noch nicht bereit.",
            "La ventana de Rensalor aún no está lista.",
            "La finestra Rensalor non è ancora pronta.",
            "Het Rensalor-venster is nog niet gereed.");
        AddAdditional(WindowsUiStringKey.Syncing, "Synchronisierung...", "Sincronizando...", "Sincronizzazione...", "Synchroniseren...");
        AddAdditional(WindowsUiStringKey.Saving, "Speichern...", "Guardando...", "Salvataggio...", "Opslaan...");
        AddAdditional(WindowsUiStringKey.Saved, "Gespeichert.", "Guardado.", "Salvato.", "Opgeslagen.");
        AddAdditional(WindowsUiStringKey.Deleted, "Gelöscht.", "Eliminado.", "Eliminato.", "Verwijderd.");
        AddAdditional(WindowsUiStringKey.SignInToSync, "Melden Sie sich an, um zu synchronisieren.", "Inicia sesión para sincronizar.", "Accedi per sincronizzare.", "Log in om te synchroniseren.");
        AddAdditional(
            WindowsUiStringKey.SignInToEditCustomActions,
            "Melden Sie sich an, um benutzerdefinierte Aktionen zu bearbeiten.",
            "Inicia sesión para editar acciones personalizadas.",
            "Accedi per modificare le azioni personalizzate.",
            "Log in om aangepaste acties te bewerken.");
        AddAdditional(
            WindowsUiStringKey.SignInToSaveCustomActions,
            "Melden Sie sich an, um benutzerdefinierte Aktionen zu speichern.",
            "Inicia sesión para guardar acciones personalizadas.",
            "Accedi per salvare le azioni personalizzate.",
            "Log in om aangepaste acties op te slaan.");
        AddAdditional(WindowsUiStringKey.SignInToEditAppTones, "Melden Sie sich an, um App-Töne zu bearbeiten.", "Inicia sesión para editar los tonos de app.", "Accedi per modificare i toni delle app.", "Log in om app-tonen te bewerken.");
        AddAdditional(WindowsUiStringKey.SignInToSaveAppTones, "Melden Sie sich an, um App-Töne zu speichern.", "Inicia sesión para guardar los tonos de app.", "Accedi per salvare i toni delle app.", "Log in om app-tonen op te slaan.");
        AddAdditional(
            WindowsUiStringKey.NameAndPromptRequired,
            "Name und Prompt sind erforderlich.",
            "El nombre y el prompt son obligatorios.",
            "Nome e prompt sono obbligatori.",
            "Naam en prompt zijn vereist.");
        AddAdditional(WindowsUiStringKey.SelectActionFirst, "Wählen Sie zuerst eine Aktion.", "Selecciona primero una acción.", "Seleziona prima un'azione.", "Selecteer eerst een actie.");
        // {0} is the cap; 10 gives Maximal 10 Aktionen. No literal action cap appears in this
        // method, only this placeholder and the one in CustomActionCountStatus.
        AddAdditional(WindowsUiStringKey.MaximumActions, "Maximal {0} Aktionen.", "Máximo {0} acciones.", "Massimo {0} azioni.", "Maximaal {0} acties.");
        AddAdditional(
            WindowsUiStringKey.ExecutableAndInstructionRequired,
            "Ausführbare Datei und Anweisung sind erforderlich.",
            "El ejecutable y la instrucción son obligatorios.",
            "Eseguibile e istruzione sono obbligatori.",
            "Uitvoerbaar bestand en instructie zijn vereist.");
        AddAdditional(
            WindowsUiStringKey.InstructionTooLong,
            "Die Anweisung darf höchstens {0} Zeichen haben.",
            "La instrucción debe tener {0} caracteres o menos.",
            "L'istruzione deve contenere {0} caratteri o meno.",
            "De instructie mag maximaal {0} tekens bevatten.");
        AddAdditional(WindowsUiStringKey.MaximumAppTones, "Maximal {0} App-Ton-Überschreibungen.", "Máximo {0} tonos de app.", "Massimo {0} toni di app.", "Maximaal {0} overschrijvingen voor app-tonen.");
        AddAdditional(WindowsUiStringKey.SelectBuiltInToReset, "Wählen Sie ein integriertes Profil zum Zurücksetzen.", "Selecciona un perfil integrado para restablecer.", "Seleziona un profilo integrato da ripristinare.", "Selecteer een ingebouwd profiel om te herstellen.");
        AddAdditional(WindowsUiStringKey.ResetToDefault, "Auf Standard zurücksetzen.", "Restablecer valores predeterminados.", "Ripristina i valori predefiniti.", "Standaardwaarden herstellen.");
        AddAdditional(WindowsUiStringKey.SelectCustomProfileFirst, "Wählen Sie zuerst ein benutzerdefiniertes Profil.", "Selecciona primero un perfil personalizado.", "Seleziona prima un profilo personalizzato.", "Selecteer eerst een aangepast profiel.");
        // Built-in profiles can be reset but not deleted; SelectBuiltInToReset and
        // SelectCustomProfileFirst are the prompts for each side of that split, and AppTonesHint
        // states the same edit-or-reset rule.
        AddAdditional(
            WindowsUiStringKey.BuiltInCannotDelete,
            "Integrierte Profile können nicht gelöscht werden. Setzen Sie zurück, um den Standard wiederherzustellen.",
            "Los perfiles integrados no se pueden eliminar. Restablece para restaurar el valor predeterminado.",
            "I profili integrati non possono essere eliminati. Ripristina per tornare al valore predefinito.",
            "Ingebouwde profielen kunnen niet worden verwijderd. Herstel om de standaardwaarde terug te zetten.");
        AddAdditional(WindowsUiStringKey.AppToneEnterExecutable, "Geben Sie den Dateinamen einer ausführbaren Datei ein, um ein benutzerdefiniertes Profil hinzuzufügen.", "Introduce un nombre de ejecutable para añadir un perfil personalizado.", "Inserisci un nome di eseguibile per aggiungere un profilo personalizzato.", "Voer een bestandsnaam van een uitvoerbaar bestand in om een aangepast profiel toe te voegen.");
        AddAdditional(WindowsUiStringKey.AppToneBuiltIn, "Integriertes {0}-Profil.", "Perfil integrado {0}.", "Profilo integrato {0}.", "Ingebouwd {0}-profiel.");
        AddAdditional(WindowsUiStringKey.AppToneBuiltInEdited, "Integriertes {0}-Profil. Gegenüber dem Standard bearbeitet.", "Perfil integrado {0}. Editado respecto al valor predeterminado.", "Profilo integrato {0}. Modificato rispetto al valore predefinito.", "Ingebouwd {0}-profiel. Aangepast ten opzichte van de standaard.");
        AddAdditional(WindowsUiStringKey.AppToneCustomProfile, "Benutzerdefiniertes Profil für {0}.exe.", "Perfil de ejecutable personalizado para {0}.exe.", "Profilo eseguibile personalizzato per {0}.exe.", "Aangepast uitvoerbaar-bestandsprofiel voor {0}.exe.");
        AddAdditional(WindowsUiStringKey.AppTonesLockedWhileRecording, "App-Töne können während der Aufnahme nicht geändert werden.", "Los tonos de app no se pueden cambiar durante la grabación.", "I toni delle app non possono essere modificati durante la registrazione.", "App-tonen kunnen tijdens de opname niet worden gewijzigd.");
        AddAdditional(WindowsUiStringKey.CorrectionSaved, "Korrektur gespeichert.", "Corrección guardada.", "Correzione salvata.", "Correctie opgeslagen.");
        AddAdditional(WindowsUiStringKey.CorrectionDeleted, "Korrektur gelöscht.", "Corrección eliminada.", "Correzione eliminata.", "Correctie verwijderd.");
        AddAdditional(
            WindowsUiStringKey.DiagnosticNotCopied,
            "Der Diagnosebericht wurde nicht kopiert. Aktualisieren und erneut versuchen.",
            "El informe de diagnóstico no se copió. Actualiza e inténtalo de nuevo.",
            "Il rapporto diagnostico non è stato copiato. Aggiorna e riprova.",
            "Het diagnoserapport is niet gekopieerd. Vernieuw en probeer het opnieuw.");
        AddAdditional(WindowsUiStringKey.DiagnosticCopied, "Diagnosebericht kopiert.", "Informe de diagnóstico copiado.", "Rapporto diagnostico copiato.", "Diagnoserapport gekopieerd.");
        AddAdditional(WindowsUiStringKey.DiagnosticCopyFailed, "Der Diagnosebericht konnte nicht kopiert werden.", "No se pudo copiar el informe de diagnóstico.", "Impossibile copiare il rapporto diagnostico.", "Kan het diagnoserapport niet kopiëren.");
        AddAdditional(WindowsUiStringKey.RefreshingDiagnostics, "Diagnose wird aktualisiert...", "Actualizando diagnósticos...", "Aggiornamento della diagnostica...", "Diagnose vernieuwen...");
        AddAdditional(WindowsUiStringKey.DiagnosticsUpToDate, "Die Diagnose ist aktuell.", "Los diagnósticos están actualizados.", "La diagnostica è aggiornata.", "De diagnose is actueel.");
        AddAdditional(WindowsUiStringKey.DiagnosticsUnavailable, "Die Diagnose ist vorübergehend nicht verfügbar.", "Los diagnósticos no están disponibles temporalmente.", "La diagnostica è temporaneamente non disponibile.", "Diagnose is tijdelijk niet beschikbaar.");
        AddAdditional(WindowsUiStringKey.DeleteRecoveryRecordingsTitle, "Wiederherstellungsaufnahmen löschen", "Eliminar grabaciones de recuperación", "Elimina registrazioni di recupero", "Herstelopnames verwijderen");
        AddAdditional(WindowsUiStringKey.DeleteRecoveryRecordingsBody, "Alle ausstehenden und fehlgeschlagenen verschlüsselten Aufnahmen dieses Kontos löschen?", "¿Eliminar todas las grabaciones cifradas pendientes y en error de esta cuenta?", "Eliminare tutte le registrazioni crittografate in attesa e in errore di questo account?", "Alle versleutelde opnames in de wachtrij en mislukte opnames van dit account verwijderen?");
        AddAdditional(WindowsUiStringKey.RecoveredCopied, "Wiederhergestellte Transkription in die Zwischenablage kopiert.", "Transcripción recuperada copiada al portapapeles.", "Trascrizione recuperata copiata negli Appunti.", "Herstelde transcriptie naar het klembord gekopieerd.");
        AddAdditional(WindowsUiStringKey.ClipboardBusy, "Die Zwischenablage ist beschäftigt. Versuchen Sie erneut zu kopieren.", "El portapapeles está ocupado. Intenta copiar de nuevo.", "Gli Appunti sono occupati. Riprova a copiare.", "Het klembord is bezet. Probeer opnieuw te kopiëren.");
        AddAdditional(WindowsUiStringKey.ClearRecoveredHistoryTitle, "Wiederhergestellten Verlauf löschen", "Borrar historial recuperado", "Cancella cronologia recuperata", "Herstelde geschiedenis wissen");
        AddAdditional(WindowsUiStringKey.ClearRecoveredHistoryBody, "Wiederhergestellten Transkriptionsverlauf für dieses Konto löschen?", "¿Borrar el historial de transcripciones recuperadas de esta cuenta?", "Cancellare la cronologia delle trascrizioni recuperate di questo account?", "Herstelde transcriptiegeschiedenis van dit account wissen?");
        AddAdditional(WindowsUiStringKey.RecoveryUnavailable, "Wiederherstellungsdaten sind vorübergehend nicht verfügbar.", "Los datos de recuperación no están disponibles temporalmente.", "I dati di recupero sono temporaneamente non disponibili.", "Herstelgegevens zijn tijdelijk niet beschikbaar.");
        AddAdditional(WindowsUiStringKey.AtMostTriggers, "Höchstens {0} Auslöser.", "Como máximo {0} disparadores.", "Al massimo {0} attivatori.", "Maximaal {0} triggers.");
        AddAdditional(WindowsUiStringKey.NoUnusedTrigger, "Kein ungenutzter Auslöser verfügbar.", "No hay ningún disparador sin usar.", "Nessun attivatore inutilizzato disponibile.", "Er is geen ongebruikte trigger beschikbaar.");
        AddAdditional(WindowsUiStringKey.AddedApplyToActivate, "Hinzugefügt. Anwenden zum Aktivieren.", "Añadido. Aplica para activar.", "Aggiunto. Applica per attivare.", "Toegevoegd. Toepassen om te activeren.");
        AddAdditional(WindowsUiStringKey.SelectTriggerFirst, "Wählen Sie zuerst einen Auslöser.", "Selecciona primero un disparador.", "Seleziona prima un attivatore.", "Selecteer eerst een trigger.");
        AddAdditional(WindowsUiStringKey.UpdatedApplyToActivate, "Aktualisiert. Anwenden zum Aktivieren.", "Actualizado. Aplica para activar.", "Aggiornato. Applica per attivare.", "Bijgewerkt. Toepassen om te activeren.");
        // With AtMostTriggers this bounds the trigger list from both sides: at least one, at most
        // the number passed in {0}.
        AddAdditional(WindowsUiStringKey.AtLeastOneTrigger, "Mindestens ein Auslöser ist erforderlich.", "Se requiere al menos un disparador.", "È richiesto almeno un attivatore.", "Er is minstens één trigger vereist.");
        AddAdditional(WindowsUiStringKey.DuplicateTrigger, "Doppelter Auslöser: „{0}“.", "Disparador duplicado: «{0}».", "Attivatore duplicato: «{0}».", "Dubbele trigger: '{0}'.");
        AddAdditional(WindowsUiStringKey.InvalidTriggerConfiguration, "Diese Auslöserkonfiguration wird nicht unterstützt.", "Esta configuración de disparador no es compatible.", "Questa configurazione di attivatore non è supportata.", "Deze triggerconfiguratie wordt niet ondersteund.");
        AddAdditional(WindowsUiStringKey.RemovedApplyToActivate, "Entfernt. Anwenden zum Aktivieren.", "Quitado. Aplica para activar.", "Rimosso. Applica per attivare.", "Verwijderd. Toepassen om te activeren.");
        // Placeholder counts differ across the hotkey messages: ActiveHotkey,
        // TriggerBusyChooseAnother and TriggersUnavailable take one, UnavailableHotkey and
        // ActiveButSettingsUnsaved two, CouldNotApplyHotkey three. string.Format throws a
        // FormatException when given fewer arguments than the highest index plus one.
        AddAdditional(WindowsUiStringKey.ActiveHotkey, "Aktiv: {0}", "Activo: {0}", "Attivo: {0}", "Actief: {0}");
        AddAdditional(WindowsUiStringKey.TriggerBusyChooseAnother, "Auslöser belegt. Wählen Sie ein anderes Tastenkürzel. {0}", "Disparador ocupado. Elige otro atajo. {0}", "Attivatore occupato. Scegli un'altra scorciatoia. {0}", "Trigger bezet. Kies een andere sneltoets. {0}");
        AddAdditional(WindowsUiStringKey.TriggersUnavailable, "Auslöser nicht verfügbar. {0}", "Disparadores no disponibles. {0}", "Attivatori non disponibili. {0}", "Triggers niet beschikbaar. {0}");
        AddAdditional(WindowsUiStringKey.UnavailableHotkey, "Nicht verfügbar: {0}. {1}", "No disponible: {0}. {1}", "Non disponibile: {0}. {1}", "Niet beschikbaar: {0}. {1}");
        // Argument order is the hotkey that failed, the hotkey still active, then a detail. With
        // Ctrl+F9, Ctrl+F8 and a detail sentence, the German slot gives Ctrl+F9 konnte nicht
        // angewendet werden. Aktiv: Ctrl+F8. followed by that detail.
        AddAdditional(WindowsUiStringKey.CouldNotApplyHotkey, "{0} konnte nicht angewendet werden. Aktiv: {1}. {2}", "No se pudo aplicar {0}. Activo: {1}. {2}", "Impossibile applicare {0}. Attivo: {1}. {2}", "Kan {0} niet toepassen. Actief: {1}. {2}");
        AddAdditional(WindowsUiStringKey.ActiveButSettingsUnsaved, "Aktiv: {0}, aber die Einstellungen konnten nicht gespeichert werden. {1}", "Activo: {0}, pero no se pudieron guardar los ajustes. {1}", "Attivo: {0}, ma le impostazioni non sono state salvate. {1}", "Actief: {0}, maar de instellingen konden niet worden opgeslagen. {1}");
        // Names the four standalone modifiers by their key names, untranslated in every slot.
        // TypingKeysNeedModifier then accepts only three of them, Ctrl, Alt and Win, as making a
        // typing key valid and says Shift alone is not enough.
        AddAdditional(WindowsUiStringKey.ChooseStandaloneModifier, "Wählen Sie Ctrl, Alt, Shift oder Win.", "Elige Ctrl, Alt, Shift o Win.", "Scegli Ctrl, Alt, Shift o Win.", "Kies Ctrl, Alt, Shift of Win.");
        AddAdditional(WindowsUiStringKey.ChooseSupportedKey, "Wählen Sie eine unterstützte Taste.", "Elige una tecla compatible.", "Scegli un tasto supportato.", "Kies een ondersteunde toets.");
        AddAdditional(WindowsUiStringKey.TypingKeysNeedModifier, "Schreibtasten benötigen Ctrl, Alt oder Win. Shift allein reicht nicht.", "Las teclas de escritura necesitan Ctrl, Alt o Win. Shift solo no basta.", "I tasti di digitazione richiedono Ctrl, Alt o Win. Shift da solo non basta.", "Typetoetsen hebben Ctrl, Alt of Win nodig. Shift alleen is niet genoeg.");
        // Quotes the StartRecording label and takes the item to press in {0}, describing the same
        // press-again-to-stop toggle as the onboarding instructions.
        AddAdditional(
            WindowsUiStringKey.DictationTestHint,
            "Klicken Sie auf Aufnahme starten oder drücken Sie {0}, während Rensalor aktiv ist. Erneut drücken zum Stoppen.",
            "Haz clic en Iniciar grabación o pulsa {0} mientras Rensalor está activo. Vuelve a pulsar para detener.",
            "Fai clic su Avvia registrazione o premi {0} mentre Rensalor è attivo. Premi di nuovo per fermare.",
            "Klik op Opname starten of druk op {0} terwijl Rensalor actief is. Druk nogmaals om te stoppen.");
        AddAdditional(WindowsUiStringKey.CouldNotSaveVoiceDetection, "Stimmerkennung konnte nicht gespeichert werden.", "No se pudo guardar la detección de voz.", "Impossibile salvare il rilevamento vocale.", "Kan stemdetectie niet opslaan.");
        AddAdditional(WindowsUiStringKey.CouldNotSaveVoiceOutput, "Sprachausgabe konnte nicht gespeichert werden.", "No se pudo guardar la salida de voz.", "Impossibile salvare l'output vocale.", "Kan spraakuitvoer niet opslaan.");
        // The save-failure messages for the behaviour toggles quote each label exactly inside
        // language-specific quotation marks: this one quotes StoreInClipboard, the next four quote
        // ShowResultsWhileSpeaking, LiveTyping, ExplainSpellCheck and AutoLearnFromEdits. Renaming
        // a label leaves its message quoting the old text until both are edited.
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveClipboard,
            "Die Option „In der Zwischenablage speichern“ konnte nicht gespeichert werden.",
            "No se pudo guardar la opción «Conservar en el portapapeles».",
            "Impossibile salvare l'opzione «Conserva negli Appunti».",
            "De optie 'In klembord bewaren' kon niet worden opgeslagen.");
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveParallel,
            "Die Option „Ergebnisse während des Sprechens anzeigen“ konnte nicht gespeichert werden.",
            "No se pudo guardar la opción «Mostrar resultados mientras hablas».",
            "Impossibile salvare l'opzione «Mostra risultati mentre parli».",
            "De optie 'Resultaten tonen tijdens spreken' kon niet worden opgeslagen.");
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveLiveTyping,
            "Die Option „Live-Eingabe“ konnte nicht gespeichert werden.",
            "No se pudo guardar la opción «Escritura en vivo».",
            "Impossibile salvare l'opzione «Digitazione dal vivo».",
            "De optie 'Live typen' kon niet worden opgeslagen.");
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveExplainSpellCheck,
            "Die Option „Rechtschreibung erklären“ konnte nicht gespeichert werden.",
            "No se pudo guardar la opción «Explicar correcciones».",
            "Impossibile salvare l'opzione «Spiega correzioni».",
            "De optie 'Spelling uitleggen' kon niet worden opgeslagen.");
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveAutoLearn,
            "Die Option „Automatisch aus Korrekturen lernen“ konnte nicht gespeichert werden.",
            "No se pudo guardar la opción «Aprender automáticamente de ediciones».",
            "Impossibile salvare l'opzione «Apprendimento automatico dalle modifiche».",
            "De optie 'Automatisch leren van bewerkingen' kon niet worden opgeslagen.");
        // Unlike its neighbours it describes the setting in words instead of quoting the
        // ReadCompletedDictationAloud label, so it does not need editing when that label changes.
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveTts,
            "Automatisches Vorlesen des Diktats konnte nicht gespeichert werden.",
            "No se pudo guardar la lectura automática del dictado.",
            "Impossibile salvare la lettura automatica della dettatura.",
            "Kan automatisch voorlezen van dictaat niet opslaan.");
        AddAdditional(WindowsUiStringKey.CouldNotSaveVoiceAnalysis, "Die Stimmanalyse konnte nicht gespeichert werden.", "No se pudo guardar el análisis de voz.", "Impossibile salvare l'analisi vocale.", "Kan stemanalyse niet opslaan.");
        AddAdditional(WindowsUiStringKey.CouldNotSaveAiProvider, "Der KI-Anbieter konnte nicht gespeichert werden.", "No se pudo guardar el proveedor de IA.", "Impossibile salvare il fornitore IA.", "Kan de AI-provider niet opslaan.");
        // Pure layout with a single space between two values, identical in all four languages;
        // both arguments are required.
        AddAdditional(WindowsUiStringKey.SettingsSaveError, "{0} {1}", "{0} {1}", "{0} {1}", "{0} {1}");
        // The enable and disable failures share a second sentence saying the Windows startup
        // setting stayed unchanged; LaunchAtLoginUpdateFailed and LaunchAtLoginReadFailed are
        // shorter one-sentence variants without that promise.
        AddAdditional(
            WindowsUiStringKey.LaunchAtLoginEnableFailed,
            "Rensalor konnte den Start beim Anmelden nicht aktivieren. Die Windows-Starteinstellung blieb unverändert.",
            "Rensalor no pudo activar el inicio al acceder. El ajuste de inicio de Windows no se modificó.",
            "Rensalor non è riuscito ad attivare l'avvio all'accesso. L'impostazione di avvio Windows è rimasta invariata.",
            "Rensalor kon starten bij aanmelden niet inschakelen. De Windows-opstartinstelling is ongewijzigd.");
        AddAdditional(
            WindowsUiStringKey.LaunchAtLoginDisableFailed,
            "Rensalor konnte den Start beim Anmelden nicht deaktivieren. Die Windows-Starteinstellung blieb unverändert.",
            "Rensalor no pudo desactivar el inicio al acceder. El ajuste de inicio de Windows no se modificó.",
            "Rensalor non è riuscito a disattivare l'avvio all'accesso. L'impostazione di avvio Windows è rimasta invariata.",
            "Rensalor kon starten bij aanmelden niet uitschakelen. De Windows-opstartinstelling is ongewijzigd.");
        AddAdditional(
            WindowsUiStringKey.LaunchAtLoginUpdateFailed,
            "Start beim Anmelden konnte nicht aktualisiert werden.",
            "No se pudo actualizar el inicio al acceder.",
            "Impossibile aggiornare l'avvio all'accesso.",
            "Kan starten bij aanmelden niet bijwerken.");
        AddAdditional(
            WindowsUiStringKey.LaunchAtLoginReadFailed,
            "Start beim Anmelden konnte nicht gelesen werden.",
            "No se pudo leer el inicio al acceder.",
            "Impossibile leggere l'avvio all'accesso.",
            "Kan starten bij aanmelden niet lezen.");
        AddAdditional(
            WindowsUiStringKey.LaunchAtLoginRegistryHint,
            "Prüfen Sie, ob Rensalor den Run-Registrierungsschlüssel des aktuellen Benutzers verwenden kann.",
            "Comprueba que Rensalor puede usar la clave de registro Run del usuario actual.",
            "Verifica che Rensalor possa usare la chiave di registro Run dell'utente corrente.",
            "Controleer of Rensalor de Run-registersleutel van de huidige gebruiker kan gebruiken.");
        AddAdditional(
            WindowsUiStringKey.SignInWithGoogleFirst,
            "Melden Sie sich zuerst mit Google an.",
            "Inicia sesión primero con Google.",
            "Accedi prima con Google.",
            "Log eerst in met Google.");
        AddAdditional(WindowsUiStringKey.SignInRequired, "Anmeldung erforderlich.", "Inicio de sesión requerido.", "Accesso richiesto.", "Inloggen vereist.");
        AddAdditional(WindowsUiStringKey.CustomActionNotFound, "Benutzerdefinierte Aktion nicht gefunden.", "Acción personalizada no encontrada.", "Azione personalizzata non trovata.", "Aangepaste actie niet gevonden.");
        AddAdditional(
            WindowsUiStringKey.ReadingSelection,
            "Auswahl für {0} wird gelesen...",
            "Leyendo la selección para {0}...",
            "Lettura della selezione per {0}...",
            "Selectie lezen voor {0}...");
        AddAdditional(WindowsUiStringKey.NoSelectedText, "Kein Text ausgewählt.", "No hay texto seleccionado.", "Nessun testo selezionato.", "Geen geselecteerde tekst.");
        AddAdditional(
            WindowsUiStringKey.GeneratingSpeech,
            "Sprache wird erzeugt...",
            "Generando la voz...",
            "Generazione della voce...",
            "Spraak genereren...");
        // Appends three dots to whatever fills {0}; with the Rewrite label it gives
        // Umschreiben..., Reescribir..., Riscrivere..., Herschrijven...
        AddAdditional(WindowsUiStringKey.ActionInProgress, "{0}...", "{0}...", "{0}...", "{0}...");
        AddAdditional(WindowsUiStringKey.Speaking, "Vorlesen...", "Leyendo...", "Lettura...", "Voorlezen...");
        AddAdditional(WindowsUiStringKey.Spoken, "Vorgelesen.", "Leído.", "Letto.", "Voorgelezen.");
        // From ActionReturnedNoText to ActionFailed each message puts the action name in {0}
        // inside the usual quotation marks. ActionCanceledWithError and ActionFailed also take a
        // detail in {1} after a space, so they need two arguments.
        AddAdditional(
            WindowsUiStringKey.ActionReturnedNoText,
            "Die Aktion „{0}“ hat keinen Text zurückgegeben.",
            "La acción «{0}» no devolvió texto.",
            "L'azione «{0}» non ha restituito testo.",
            "De actie '{0}' gaf geen tekst terug.");
        AddAdditional(
            WindowsUiStringKey.ActionReady,
            "Das Ergebnis der Aktion „{0}“ ist bereit.",
            "El resultado de la acción «{0}» está listo.",
            "Il risultato dell'azione «{0}» è pronto.",
            "Het resultaat van de actie '{0}' is gereed.");
        AddAdditional(
            WindowsUiStringKey.ActionCanceled,
            "Die Aktion „{0}“ wurde abgebrochen.",
            "La acción «{0}» se canceló.",
            "L'azione «{0}» è stata annullata.",
            "De actie '{0}' is geannuleerd.");
        AddAdditional(
            WindowsUiStringKey.ActionCopied,
            "Das Ergebnis der Aktion „{0}“ wurde kopiert.",
            "Se copió el resultado de la acción «{0}».",
            "Il risultato dell'azione «{0}» è stato copiato.",
            "Het resultaat van de actie '{0}' is gekopieerd.");
        AddAdditional(
            WindowsUiStringKey.InsertingActionResult,
            "Ergebnis der Aktion „{0}“ wird eingefügt...",
            "Insertando el resultado de la acción «{0}»...",
            "Inserimento del risultato dell'azione «{0}»...",
            "Resultaat van de actie '{0}' invoegen...");
        // Two outcomes of inserting an action result: possibly incomplete, with the full result
        // copied and a warning to check the target, or not inserted safely and copied instead.
        // ActionPartlyVisibleBalloon and ActionCouldNotInsertBalloon near the end restate the same
        // two outcomes.
        AddAdditional(
            WindowsUiStringKey.ActionInsertionIncomplete,
            "Das Einfügen des Ergebnisses der Aktion „{0}“ kann unvollständig sein. Das vollständige Ergebnis wurde in die Zwischenablage kopiert; prüfen Sie das Ziel vor dem Einfügen.",
            "La inserción del resultado de la acción «{0}» puede estar incompleta. El resultado completo se copió al portapapeles; revisa el destino antes de pegar.",
            "L'inserimento del risultato dell'azione «{0}» potrebbe essere incompleto. Il risultato completo è stato copiato negli Appunti; controlla la destinazione prima di incollare.",
            "Het invoegen van het resultaat van de actie '{0}' kan onvolledig zijn. Het volledige resultaat is naar het klembord gekopieerd; controleer het doel voordat u plakt.");
        AddAdditional(
            WindowsUiStringKey.ActionInsertFailedCopied,
            "Das Ergebnis der Aktion „{0}“ konnte nicht sicher eingefügt werden; stattdessen in die Zwischenablage kopiert.",
            "No se pudo insertar de forma segura el resultado de la acción «{0}»; se copió al portapapeles.",
            "Impossibile inserire in sicurezza il risultato dell'azione «{0}»; copiato negli Appunti.",
            "Kan het resultaat van de actie '{0}' niet veilig invoegen; naar het klembord gekopieerd.");
        AddAdditional(
            WindowsUiStringKey.ActionInserted,
            "Das Ergebnis der Aktion „{0}“ wurde eingefügt.",
            "Se insertó el resultado de la acción «{0}».",
            "Il risultato dell'azione «{0}» è stato inserito.",
            "Het resultaat van de actie '{0}' is ingevoegd.");
        AddAdditional(
            WindowsUiStringKey.ActionCanceledWithError,
            "Die Aktion „{0}“ wurde abgebrochen. {1}",
            "La acción «{0}» se canceló. {1}",
            "L'azione «{0}» è stata annullata. {1}",
            "De actie '{0}' is geannuleerd. {1}");
        AddAdditional(
            WindowsUiStringKey.ActionFailed,
            "Die Aktion „{0}“ ist fehlgeschlagen. {1}",
            "La acción «{0}» falló. {1}",
            "L'azione «{0}» non è riuscita. {1}",
            "De actie '{0}' is mislukt. {1}");
        AddAdditional(
            WindowsUiStringKey.TextActionCanceledTargetGone,
            "Textaktion abgebrochen, weil das Zielfenster nicht verfügbar war.",
            "Acción de texto cancelada porque la ventana de destino no estaba disponible.",
            "Azione testo annullata perché la finestra di destinazione non era disponibile.",
            "Tekstactie geannuleerd omdat het doelvenster niet beschikbaar was.");
        AddAdditional(WindowsUiStringKey.RensalorActionFailed, "Rensalor-Aktion fehlgeschlagen", "La acción de Rensalor falló", "L'azione Rensalor non è riuscita", "Rensalor-actie mislukt");
        AddAdditional(WindowsUiStringKey.RecordingEllipsis, "Aufnahme...", "Grabando...", "Registrazione...", "Opnemen...");
        AddAdditional(WindowsUiStringKey.Finishing, "Abschluss...", "Finalizando...", "Finalizzazione...", "Afronden...");
        // The plural form takes the count in {0}: 3 gives 3 Abschnitte werden transkribiert... in
        // German. TranscribingOneChunk writes the 1 into singular grammar, since formatting this
        // key with 1 would read 1 Abschnitte; picking between the two keys keeps the grammar
        // right.
        AddAdditional(
            WindowsUiStringKey.TranscribingChunks,
            "{0} Abschnitte werden transkribiert...",
            "Transcribiendo {0} fragmentos...",
            "Trascrizione di {0} segmenti...",
            "{0} fragmenten transcriberen...");
        AddAdditional(
            WindowsUiStringKey.TranscribingOneChunk,
            "1 Abschnitt wird transkribiert...",
            "Transcribiendo 1 fragmento...",
            "Trascrizione di 1 segmento...",
            "1 fragment transcriberen...");
        AddAdditional(
            WindowsUiStringKey.TranscriptionUnavailableSaved,
            "Die Transkription ist vorübergehend nicht verfügbar. Die verschlüsselte Aufnahme wurde für den automatischen erneuten Versuch gespeichert.",
            "La transcripción no está disponible temporalmente. La grabación cifrada se conservó para un reintento automático.",
            "La trascrizione è temporaneamente non disponibile. La registrazione crittografata è stata conservata per un nuovo tentativo automatico.",
            "Transcriptie is tijdelijk niet beschikbaar. De versleutelde opname is bewaard voor een automatische nieuwe poging.");
        // Same four strings as SomeAudioPartialSave further down; the two are separate literals.
        AddAdditional(
            WindowsUiStringKey.PartialSaveMessage,
            "Ein Teil des Audios wurde für den automatischen erneuten Versuch gespeichert, ein anderer Teil nicht.",
            "Parte del audio se conservó para un reintento automático, pero otra parte no se pudo guardar.",
            "Una parte dell'audio è stata conservata per un nuovo tentativo automatico, ma un'altra non ha potuto esserlo.",
            "Een deel van de audio is bewaard voor een automatische nieuwe poging, maar een ander deel niet.");
        AddAdditional(
            WindowsUiStringKey.TranscriptionReturnedNoText,
            "Die Transkription hat keinen Text zurückgegeben.",
            "La transcripción no devolvió texto.",
            "La trascrizione non ha restituito testo.",
            "De transcriptie gaf geen tekst terug.");
        AddAdditional(
            WindowsUiStringKey.FinishingDictationTest,
            "Diktattest wird abgeschlossen...",
            "Finalizando la prueba de dictado...",
            "Finalizzazione del test di dettatura...",
            "Dicteertest afronden...");
        // Each Inserting message has a finished counterpart: CleanFailedInsertingFast with
        // CleanFailedInsertedFast, TranslationFailedInsertingCleaned with
        // TranslationFailedInsertedCleaned, TranslatedInserting with TranslatedAndInserted,
        // CleanedInserting with CleanedAndInserted, FastInserting with FastTranscriptInserted.
        AddAdditional(
            WindowsUiStringKey.CleanFailedInsertingFast,
            "Clean ist fehlgeschlagen. Schnelle Transkription wird eingefügt...",
            "El modo Clean falló. Insertando la transcripción rápida...",
            "La modalità Clean non è riuscita. Inserimento della trascrizione rapida...",
            "Clean is mislukt. Snelle transcriptie invoegen...");
        // Describes one step of a fallback chain: a failed translation falls back to the cleaned
        // text, and per CleanFailedInsertingFast a failed clean pass falls back to the fast
        // transcription.
        AddAdditional(
            WindowsUiStringKey.TranslationFailedInsertingCleaned,
            "Übersetzung fehlgeschlagen. Bereinigte Transkription wird eingefügt...",
            "La traducción falló. Insertando la transcripción limpia...",
            "La traduzione non è riuscita. Inserimento della trascrizione pulita...",
            "Vertaling mislukt. Opgeschoonde transcriptie invoegen...");
        AddAdditional(WindowsUiStringKey.TranslatedInserting, "Übersetzt. Einfügen...", "Traducido. Insertando...", "Tradotto. Inserimento...", "Vertaald. Invoegen...");
        AddAdditional(WindowsUiStringKey.CleanedInserting, "Bereinigt. Einfügen...", "Limpiado. Insertando...", "Pulito. Inserimento...", "Opgeschoond. Invoegen...");
        AddAdditional(WindowsUiStringKey.FastInserting, "Fast. Einfügen...", "Fast. Insertando...", "Fast. Inserimento...", "Fast. Invoegen...");
        // Four messages cover insertion trouble: incomplete with text possibly visible, text
        // possibly visible alone, not completed safely, and a notification version. Each says the
        // full transcript went to the clipboard, and two add a check-before-pasting warning.
        AddAdditional(
            WindowsUiStringKey.InsertionIncompleteCopied,
            "Das Einfügen kann unvollständig sein. Die vollständige Transkription wurde in die Zwischenablage kopiert; ein Teil des Texts ist möglicherweise bereits sichtbar, prüfen Sie das Ziel vor dem Einfügen.",
            "La inserción puede estar incompleta. La transcripción completa se copió al portapapeles; parte del texto ya puede ser visible, revisa el destino antes de pegar.",
            "L'inserimento potrebbe essere incompleto. La trascrizione completa è stata copiata negli Appunti; parte del testo potrebbe già essere visibile, controlla la destinazione prima di incollare.",
            "Het invoegen kan onvolledig zijn. De volledige transcriptie is naar het klembord gekopieerd; een deel van de tekst is mogelijk al zichtbaar, controleer het doel voordat u plakt.");
        AddAdditional(
            WindowsUiStringKey.SomeTextMayBeVisible,
            "Ein Teil des Transkriptionstexts ist möglicherweise bereits sichtbar. Die vollständige Transkription wurde kopiert; prüfen Sie vor dem Einfügen.",
            "Parte del texto de la transcripción ya puede ser visible. Se copió la transcripción completa; revisa antes de pegar.",
            "Parte del testo della trascrizione potrebbe già essere visibile. La trascrizione completa è stata copiata; controlla prima di incollare.",
            "Een deel van de transcriptietekst is mogelijk al zichtbaar. De volledige transcriptie is gekopieerd; controleer voordat u plakt.");
        AddAdditional(
            WindowsUiStringKey.CouldNotCompleteInsertion,
            "Einfügen konnte nicht sicher abgeschlossen werden. Transkription in die Zwischenablage kopiert.",
            "No se pudo completar la inserción de forma segura. Transcripción copiada al portapapeles.",
            "Impossibile completare l'inserimento in sicurezza. Trascrizione copiata negli Appunti.",
            "Kan invoegen niet veilig voltooien. Transcriptie naar het klembord gekopieerd.");
        AddAdditional(
            WindowsUiStringKey.TranscriptCopiedFallbackBalloon,
            "Die Transkription konnte nicht sicher eingefügt werden und wurde in die Zwischenablage kopiert.",
            "No se pudo insertar la transcripción de forma segura y se copió al portapapeles.",
            "La trascrizione non è stata inserita in sicurezza ed è stata copiata negli Appunti.",
            "De transcriptie kon niet veilig worden ingevoegd en is naar het klembord gekopieerd.");
        AddAdditional(WindowsUiStringKey.DictationTestComplete, "Diktattest abgeschlossen.", "Prueba de dictado terminada.", "Test di dettatura completato.", "Dicteertest voltooid.");
        AddAdditional(
            WindowsUiStringKey.CleanFailedInsertedFast,
            "Clean ist fehlgeschlagen. Schnelle Transkription eingefügt.",
            "El modo Clean falló. Transcripción rápida insertada.",
            "La modalità Clean non è riuscita. Trascrizione rapida inserita.",
            "Clean is mislukt. Snelle transcriptie ingevoegd.");
        AddAdditional(
            WindowsUiStringKey.TranslationFailedInsertedCleaned,
            "Übersetzung fehlgeschlagen. Bereinigte Transkription eingefügt.",
            "La traducción falló. Transcripción limpia insertada.",
            "La traduzione non è riuscita. Trascrizione pulita inserita.",
            "Vertaling mislukt. Opgeschoonde transcriptie ingevoegd.");
        AddAdditional(WindowsUiStringKey.TranslatedAndInserted, "Übersetzt und eingefügt.", "Traducido e insertado.", "Tradotto e inserito.", "Vertaald en ingevoegd.");
        AddAdditional(WindowsUiStringKey.CleanedAndInserted, "Bereinigt und eingefügt.", "Limpiado e insertado.", "Pulito e inserito.", "Opgeschoond en ingevoegd.");
        AddAdditional(WindowsUiStringKey.Inserted, "Eingefügt.", "Insertado.", "Inserito.", "Ingevoegd.");
        AddAdditional(WindowsUiStringKey.FastTranscriptInserted, "Schnelle Transkription eingefügt.", "Transcripción rápida insertada.", "Trascrizione rapida inserita.", "Snelle transcriptie ingevoegd.");
        AddAdditional(WindowsUiStringKey.TranscriptInserted, "Transkription eingefügt.", "Transcripción insertada.", "Trascrizione inserita.", "Transcriptie ingevoegd.");
        AddAdditional(
            WindowsUiStringKey.RecordingSavedTitle,
            "Rensalor-Aufnahme gespeichert",
            "Grabación de Rensalor conservada",
            "Registrazione Rensalor conservata",
            "Rensalor-opname bewaard");
        AddAdditional(
            WindowsUiStringKey.RecordingSavedBody,
            "Die verschlüsselte Aufnahme wird automatisch erneut versucht.",
            "La grabación cifrada se reintentará automáticamente.",
            "La registrazione crittografata verrà riprovata automaticamente.",
            "De versleutelde opname wordt automatisch opnieuw geprobeerd.");
        AddAdditional(
            WindowsUiStringKey.RecoveryNeedsAttentionTitle,
            "Rensalor-Wiederherstellung erfordert Aufmerksamkeit",
            "La recuperación de Rensalor requiere atención",
            "Il recupero Rensalor richiede attenzione",
            "Rensalor-herstel vereist aandacht");
        // Two reasons share one attention title: a permanent error, or failure after five
        // attempts. The five is literal text in all four languages, not a placeholder.
        AddAdditional(
            WindowsUiStringKey.RecoveryPermanentError,
            "Eine Aufnahme hat einen dauerhaften Wiederherstellungsfehler. Prüfen Sie sie in Analyse.",
            "Una grabación encontró un error de recuperación permanente. Revísala en Análisis.",
            "Una registrazione ha incontrato un errore di recupero permanente. Consultala in Analisi.",
            "Een opname heeft een permanente herstelfout. Controleer die in Inzichten.");
        AddAdditional(
            WindowsUiStringKey.RecoveryRetryExhausted,
            "Eine Aufnahme konnte nach fünf Versuchen nicht wiederhergestellt werden. Prüfen Sie sie in Analyse.",
            "No se pudo recuperar una grabación tras cinco intentos. Revísala en Análisis.",
            "Una registrazione non è stata recuperata dopo cinque tentativi. Consultala in Analisi.",
            "Een opname kon na vijf pogingen niet worden hersteld. Controleer die in Inzichten.");
        // The recovered title pairs with two bodies: RecoveredCopiedClipboard when the text was
        // copied, and RecoveredAvailableInInsights pointing to the Insights tab by its quoted
        // name.
        AddAdditional(
            WindowsUiStringKey.RecordingRecoveredTitle,
            "Rensalor-Aufnahme wiederhergestellt",
            "Grabación de Rensalor recuperada",
            "Registrazione Rensalor recuperata",
            "Rensalor-opname hersteld");
        AddAdditional(
            WindowsUiStringKey.RecoveredCopiedClipboard,
            "Die wiederhergestellte Transkription wurde in die Zwischenablage kopiert.",
            "La transcripción recuperada se copió al portapapeles.",
            "La trascrizione recuperata è stata copiata negli Appunti.",
            "De herstelde transcriptie is naar het klembord gekopieerd.");
        AddAdditional(
            WindowsUiStringKey.RecoveredAvailableInInsights,
            "Die wiederhergestellte Transkription ist in Analyse verfügbar.",
            "La transcripción recuperada está disponible en Análisis.",
            "La trascrizione recuperata è disponibile in Analisi.",
            "De herstelde transcriptie is beschikbaar in Inzichten.");
        // {0} is followed directly by s inside parentheses; 4 gives Clean-Modus (4s)... in German.
        // The mode name Clean stays English as in the mode labels.
        AddAdditional(WindowsUiStringKey.CleanModeProgress, "Clean-Modus ({0}s)...", "Modo Clean ({0}s)...", "Modalità Clean ({0}s)...", "Clean-modus ({0}s)...");
        // CleanFailedUsingFast and TranslationFailedUsingCleaned name the fallback and take a
        // detail in {0} after a space, one argument each.
        AddAdditional(
            WindowsUiStringKey.CleanFailedUsingFast,
            "Clean ist fehlgeschlagen; schnelle Transkription wird verwendet. {0}",
            "El modo Clean falló; se usa la transcripción rápida. {0}",
            "La modalità Clean non è riuscita; viene usata la trascrizione rapida. {0}",
            "Clean is mislukt; snelle transcriptie wordt gebruikt. {0}");
        AddAdditional(
            WindowsUiStringKey.TranslationFailedUsingCleaned,
            "Übersetzung fehlgeschlagen; bereinigte Transkription wird verwendet. {0}",
            "La traducción falló; se usa la transcripción limpia. {0}",
            "La traduzione non è riuscita; viene usata la trascrizione pulita. {0}",
            "Vertaling mislukt; opgeschoonde transcriptie wordt gebruikt. {0}");
        // UsageLimitSomeAudio, SomeAudioPartialSave, SomeAudioCouldNotSave, SomeAudioSavedRetry
        // and SomeAudioNotTranscribed each report one outcome for part of the audio;
        // SomeAudioPartialSave combines the saved and not-saved cases in one sentence.
        AddAdditional(
            WindowsUiStringKey.UsageLimitSomeAudio,
            "Nutzungslimit für einen Teil des Audios erreicht.",
            "Límite de uso alcanzado para parte del audio.",
            "Limite di utilizzo raggiunto per una parte dell'audio.",
            "Gebruikslimiet bereikt voor een deel van de audio.");
        AddAdditional(
            WindowsUiStringKey.SomeAudioPartialSave,
            "Ein Teil des Audios wurde für den automatischen erneuten Versuch gespeichert, ein anderer Teil nicht.",
            "Parte del audio se conservó para un reintento automático, pero otra parte no se pudo guardar.",
            "Una parte dell'audio è stata conservata per un nuovo tentativo automatico, ma un'altra non ha potuto esserlo.",
            "Een deel van de audio is bewaard voor een automatische nieuwe poging, maar een ander deel niet.");
        AddAdditional(
            WindowsUiStringKey.SomeAudioCouldNotSave,
            "Ein Teil des Audios konnte nicht für den automatischen erneuten Versuch gespeichert werden.",
            "Parte del audio no se pudo conservar para un reintento automático.",
            "Una parte dell'audio non è stata conservata per un nuovo tentativo automatico.",
            "Een deel van de audio kon niet worden bewaard voor een automatische nieuwe poging.");
        AddAdditional(
            WindowsUiStringKey.SomeAudioSavedRetry,
            "Ein Teil des Audios wurde für den automatischen erneuten Versuch gespeichert.",
            "Parte del audio se conservó para un reintento automático.",
            "Una parte dell'audio è stata conservata per un nuovo tentativo automatico.",
            "Een deel van de audio is bewaard voor een automatische nieuwe poging.");
        AddAdditional(
            WindowsUiStringKey.SomeAudioNotTranscribed,
            "Ein Teil des Audios konnte nicht transkribiert werden.",
            "Parte del audio no se pudo transcribir.",
            "Una parte dell'audio non è stata trascritta.",
            "Een deel van de audio kon niet worden getranscribeerd.");
        AddAdditional(WindowsUiStringKey.CouldNotReadAloud, "Diktat konnte nicht vorgelesen werden.", "No se pudo leer el dictado en voz alta.", "Impossibile leggere la dettatura ad alta voce.", "Kan dictaat niet hardop voorlezen.");
        // The On hint says what happens, a corrected word is added automatically, and the Off hint
        // reads as the offer to switch it on; both limit learning to corrections made after
        // pasting.
        AddAdditional(WindowsUiStringKey.AutoLearnOnHint, "Wenn Sie ein Wort nach dem Einfügen korrigieren, wird es automatisch hinzugefügt", "Cuando corriges una palabra después de pegar, se añade automáticamente", "Quando correggi una parola dopo aver incollato, viene aggiunta automaticamente", "Wanneer u een woord corrigeert na het plakken, wordt het automatisch toegevoegd");
        AddAdditional(WindowsUiStringKey.AutoLearnOffHint, "Wörter, die Sie nach dem Einfügen korrigieren, automatisch hinzufügen", "Añadir automáticamente las palabras que corriges después de pegar", "Aggiungi automaticamente le parole che correggi dopo aver incollato", "Voeg automatisch woorden toe die u corrigeert na het plakken");
        // Adds conditions: only stable corrections, only after a successful insertion, and only
        // into this account's dictionary.
        AddAdditional(WindowsUiStringKey.AutoLearnOnStatus, "Automatisches Lernen ist aktiv. Stabile Korrekturen nach erfolgreichem Einfügen können zum Wörterbuch dieses Kontos hinzugefügt werden.", "El aprendizaje automático está activado. Las correcciones estables tras una inserción correcta pueden añadirse al diccionario de esta cuenta.", "L'apprendimento automatico è attivo. Le correzioni stabili dopo un inserimento riuscito possono essere aggiunte al dizionario di questo account.", "Automatisch leren staat aan. Stabiele correcties na een geslaagde invoeging kunnen aan het woordenboek van dit account worden toegevoegd.");
        AddAdditional(WindowsUiStringKey.AutoLearnOffStatus, "Automatisches Lernen ist aus.", "El aprendizaje automático está desactivado.", "L'apprendimento automatico è disattivato.", "Automatisch leren staat uit.");
        // {1} holds WordsSynced or WordsSaved, whose Spanish and Italian forms are feminine plural
        // (sincronizadas, salvate) to agree with palabras and parole. With 40, synchronisiert and
        // 12 the German slot gives 40 Wörter synchronisiert, 12 Korrekturen geladen.
        AddAdditional(WindowsUiStringKey.DictionaryCountStatus, "{0} Wörter {1}, {2} Korrekturen geladen.", "{0} palabras {1}, {2} correcciones cargadas.", "{0} parole {1}, {2} correzioni caricate.", "{0} woorden {1}, {2} correcties geladen.");
        AddAdditional(WindowsUiStringKey.WordsSynced, "synchronisiert", "sincronizadas", "sincronizzate", "gesynchroniseerd");
        AddAdditional(WindowsUiStringKey.WordsSaved, "gespeichert", "guardadas", "salvate", "opgeslagen");
        // Plural and singular words for seconds, lower-case in Spanish, Italian and Dutch and
        // capitalised as nouns in German; both are plain words with no placeholder.
        AddAdditional(WindowsUiStringKey.SecondsUnit, "Sekunden", "segundos", "secondi", "seconden");
        AddAdditional(WindowsUiStringKey.SecondUnit, "Sekunde", "segundo", "secondo", "seconde");
        // CleanTranslatesTo takes the target language in {0}; CleanKeepsSpokenLanguage is its
        // counterpart when there is no translation, with no placeholder.
        AddAdditional(WindowsUiStringKey.CleanTranslatesTo, "Der Clean-Modus übersetzt nach {0}.", "El modo Clean traduce a {0}.", "La modalità Clean traduce verso {0}.", "De Clean-modus vertaalt naar {0}.");
        AddAdditional(WindowsUiStringKey.CleanKeepsSpokenLanguage, "Der Clean-Modus behält die gesprochene Sprache.", "El modo Clean conserva el idioma hablado.", "La modalità Clean conserva la lingua parlata.", "De Clean-modus behoudt de gesproken taal.");
        AddAdditional(WindowsUiStringKey.OpeningGoogle, "Google wird geöffnet...", "Abriendo Google...", "Apertura di Google...", "Google openen...");
        AddAdditional(WindowsUiStringKey.FinishSignInInBrowser, "Schließen Sie die Anmeldung in Ihrem Browser ab.", "Termina el inicio de sesión en el navegador.", "Completa l'accesso nel browser.", "Rond het inloggen af in uw browser.");
        AddAdditional(WindowsUiStringKey.DebugPath, "Debug: {0}", "Depuración: {0}", "Debug: {0}", "Debug: {0}");
        AddAdditional(WindowsUiStringKey.LearnedWordsSavedStatus, "{0} {1}", "{0} {1}", "{0} {1}", "{0} {1}");
        // {0} used out of {1} allowed, a slash with no spaces; 3 and 10 give 3/10 acties. in
        // Dutch.
        AddAdditional(WindowsUiStringKey.CustomActionCountStatus, "{0}/{1} Aktionen.", "{0}/{1} acciones.", "{0}/{1} azioni.", "{0}/{1} acties.");
        AddAdditional(WindowsUiStringKey.FinishedDictationAppeared, "Ihr fertiges Diktat ist hier erschienen.", "Tu dictado terminado apareció aquí.", "La tua dettatura terminata è apparsa qui.", "Uw voltooide dictaat is hier verschenen.");
        AddAdditional(WindowsUiStringKey.ActionPartlyVisibleBalloon, "Das Ergebnis der Aktion „{0}“ ist möglicherweise bereits teilweise sichtbar. Das vollständige Ergebnis wurde kopiert; prüfen Sie vor dem Einfügen.", "El resultado de la acción «{0}» ya puede ser parcialmente visible. Se copió el resultado completo; revisa antes de pegar.", "Il risultato dell'azione «{0}» potrebbe già essere parzialmente visibile. Il risultato completo è stato copiato; controlla prima di incollare.", "Het resultaat van de actie '{0}' is mogelijk al deels zichtbaar. Het volledige resultaat is gekopieerd; controleer voordat u plakt.");
        AddAdditional(WindowsUiStringKey.ActionCouldNotInsertBalloon, "Das Ergebnis der Aktion „{0}“ konnte nicht sicher eingefügt werden und wurde in die Zwischenablage kopiert.", "El resultado de la acción «{0}» no se pudo insertar de forma segura y se copió al portapapeles.", "Il risultato dell'azione «{0}» non è stato inserito in sicurezza ed è stato copiato negli Appunti.", "Het resultaat van de actie '{0}' kon niet veilig worden ingevoegd en is naar het klembord gekopieerd.");
        // Three counts in the order built-in, custom, saved built-in overrides; 6, 2 and 1 give 6
        // integrierte Profile, 2 benutzerdefinierte, 1 gespeicherte integrierte Überschreibungen.
        // in German.
        AddAdditional(WindowsUiStringKey.AppToneSummary, "{0} integrierte Profile, {1} benutzerdefinierte, {2} gespeicherte integrierte Überschreibungen.", "{0} perfiles integrados, {1} personalizados, {2} perfiles integrados modificados guardados.", "{0} profili integrati, {1} personalizzati, {2} profili integrati modificati salvati.", "{0} ingebouwde profielen, {1} aangepaste, {2} opgeslagen overschrijvingen van ingebouwde profielen.");
        AddAdditional(WindowsUiStringKey.BillingPortalNoLink, "Das Abrechnungsportal hat keinen Verwaltungslink zurückgegeben.", "El portal de facturación no devolvió ningún enlace de gestión.", "Il portale di fatturazione non ha restituito alcun link di gestione.", "Het factureringsportaal gaf geen beheerslink terug.");
        AddAdditional(WindowsUiStringKey.CorrectionsLoadedCount, "{0} Korrekturen geladen.", "{0} correcciones cargadas.", "{0} correzioni caricate.", "{0} correcties geladen.");
        AddAdditional(
            WindowsUiStringKey.DebuggerReservedKey,
            "F12 kann nicht als Windows-Tastenkürzel verwendet werden. Es ist für den Debugger reserviert.",
            "F12 no se puede usar como atajo de Windows. Está reservado para el depurador.",
            "F12 non può essere usato come scorciatoia Windows. È riservato al debugger.",
            "F12 kan niet als Windows-sneltoets worden gebruikt. Die is gereserveerd voor de debugger.");
        // Lists nine exact Ctrl combinations as reserved: C, V, X, Z, A, Q, W, Tab and Space. The
        // word for exact in each language limits the rule to those precise combinations, and key
        // names stay English in every slot.
        AddAdditional(
            WindowsUiStringKey.ReservedShortcut,
            "Dieses Tastenkürzel ist reserviert. Die exakten Kombinationen Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z, Ctrl+A, Ctrl+Q, Ctrl+W, Ctrl+Tab und Ctrl+Space können nicht verwendet werden.",
            "Este atajo está reservado. Las combinaciones exactas Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z, Ctrl+A, Ctrl+Q, Ctrl+W, Ctrl+Tab y Ctrl+Space no se pueden usar.",
            "Questa scorciatoia è riservata. Le combinazioni esatte Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z, Ctrl+A, Ctrl+Q, Ctrl+W, Ctrl+Tab e Ctrl+Space non possono essere usate.",
            "Deze sneltoets is gereserveerd. De exacte combinaties Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z, Ctrl+A, Ctrl+Q, Ctrl+W, Ctrl+Tab en Ctrl+Space kunnen niet worden gebruikt.");
        AddAdditional(WindowsUiStringKey.AccountDeletedTitle, "Konto gelöscht", "Cuenta eliminada", "Account eliminato", "Account verwijderd");
        AddAdditional(WindowsUiStringKey.ToastNoInternet, "Kein Internet — Aufnahmen werden nicht transkribiert.", "Sin internet — las grabaciones no se transcribirán.", "Nessuna connessione — le registrazioni non verranno trascritte.", "Geen internet — opnames worden niet getranscribeerd.");
        AddAdditional(WindowsUiStringKey.ToastBackOnline, "Wieder online.", "De nuevo en línea.", "Di nuovo online.", "Weer online.");
        // The timing labels from here to TimingTriggeringChunk are plain words; the placeholder
        // formats come after the status and outcome words.
        AddAdditional(
            WindowsUiStringKey.LatencyBreakdown,
            "Latenzaufschlüsselung",
            "Desglose de latencia",
            "Ripartizione della latenza",
            "Latentie-uitsplitsing");
        AddAdditional(
            WindowsUiStringKey.TimingNoData,
            "Timing-Daten erscheinen nach einer Aufnahmesitzung...",
            "Los datos de tiempo aparecerán después de una sesión de grabación...",
            "I dati di timing appariranno dopo una sessione di registrazione...",
            "Timinggegevens verschijnen na een opnamesessie...");
        AddAdditional(WindowsUiStringKey.TimingSpeaking, "Sprechen", "Habla", "Parlato", "Spreken");
        AddAdditional(WindowsUiStringKey.TimingTotalWords, "Wörter gesamt", "Palabras totales", "Parole totali", "Totaal woorden");
        AddAdditional(WindowsUiStringKey.TimingChunks, "Abschnitte", "Fragmentos", "Segmenti", "Fragmenten");
        AddAdditional(WindowsUiStringKey.TimingChunk, "Abschnitt", "Fragmento", "Segmento", "Fragment");
        AddAdditional(WindowsUiStringKey.TimingAverageTranscription, "Durchschnittliche Transkription", "Transcripción media", "Trascrizione media", "Gemiddelde transcriptie");
        AddAdditional(WindowsUiStringKey.TimingCleanup, "Bereinigung", "Limpieza", "Pulizia", "Opschoning");
        AddAdditional(WindowsUiStringKey.TimingTranslation, "Übersetzung", "Traducción", "Traduzione", "Vertaling");
        AddAdditional(WindowsUiStringKey.TimingTtsSynthesis, "TTS-Synthese", "Síntesis TTS", "Sintesi TTS", "TTS-synthese");
        AddAdditional(WindowsUiStringKey.TimingTtsPlayback, "TTS-Wiedergabe", "Reproducción TTS", "Riproduzione TTS", "TTS-weergave");
        AddAdditional(WindowsUiStringKey.TimingInsertion, "Einfügen", "Inserción", "Inserimento", "Invoeging");
        AddAdditional(WindowsUiStringKey.TimingTotalWait, "Gesamte Wartezeit", "Espera total", "Attesa totale", "Totale wachttijd");
        AddAdditional(WindowsUiStringKey.TimingPipelineTimeline, "Pipeline-Zeitachse", "Línea de tiempo del pipeline", "Sequenza temporale del pipeline", "Pipeline-tijdlijn");
        AddAdditional(WindowsUiStringKey.TimingChunkDetails, "Abschnittsdetails", "Detalles de fragmentos", "Dettagli dei segmenti", "Fragmentdetails");
        AddAdditional(WindowsUiStringKey.TimingParallelPasses, "Parallele Durchläufe", "Pasadas paralelas", "Passaggi paralleli", "Parallelle passages");
        AddAdditional(WindowsUiStringKey.TimingPostProcess, "Nachbearbeitung", "Posprocesado", "Post-elaborazione", "Nabewerking");
        AddAdditional(WindowsUiStringKey.TimingParallelCleanup, "Parallele Bereinigung", "Limpieza paralela", "Pulizia parallela", "Parallelle opschoning");
        AddAdditional(WindowsUiStringKey.TimingParallelTranslation, "Parallele Übersetzung", "Traducción paralela", "Traduzione parallela", "Parallelle vertaling");
        AddAdditional(WindowsUiStringKey.TimingFinalCleanup, "Endbereinigung", "Limpieza final", "Pulizia finale", "Definitieve opschoning");
        AddAdditional(WindowsUiStringKey.TimingFinalTranslation, "Endübersetzung", "Traducción final", "Traduzione finale", "Definitieve vertaling");
        AddAdditional(WindowsUiStringKey.TimingEmitted, "Ausgegeben", "Emitido", "Emesso", "Uitgegeven");
        AddAdditional(WindowsUiStringKey.TimingStart, "Start", "Inicio", "Inizio", "Start");
        AddAdditional(WindowsUiStringKey.TimingEnd, "Ende", "Fin", "Fine", "Einde");
        AddAdditional(WindowsUiStringKey.TimingDuration, "Dauer", "Duración", "Durata", "Duur");
        AddAdditional(WindowsUiStringKey.TimingOutcome, "Ergebnis", "Resultado", "Esito", "Uitkomst");
        AddAdditional(WindowsUiStringKey.TimingVersion, "Version", "Versión", "Versione", "Versie");
        AddAdditional(WindowsUiStringKey.TimingAttempt, "Versuch", "Intento", "Tentativo", "Poging");
        AddAdditional(WindowsUiStringKey.TimingTriggeringChunk, "Auslösender Abschnitt", "Fragmento desencadenante", "Segmento di innesco", "Triggerfragment");
        // Three run statuses (succeeded, cancelled, running) are followed by two further outcomes,
        // timed out and superseded, each a single word or short phrase per language.
        AddAdditional(WindowsUiStringKey.TimingStatusSucceeded, "Erfolgreich", "Correcto", "Riuscito", "Geslaagd");
        AddAdditional(WindowsUiStringKey.TimingStatusCancelled, "Abgebrochen", "Cancelado", "Annullato", "Geannuleerd");
        AddAdditional(WindowsUiStringKey.TimingStatusRunning, "Läuft", "En curso", "In corso", "Bezig");
        AddAdditional(WindowsUiStringKey.TimingOutcomeTimedOut, "Zeitüberschreitung", "Tiempo agotado", "Scaduto", "Time-out");
        AddAdditional(WindowsUiStringKey.TimingOutcomeSuperseded, "Ersetzt", "Sustituido", "Superato", "Vervangen");
        AddAdditional(WindowsUiStringKey.TimingUnavailable, "--", "--", "--", "--");
        // Duration formats attach the unit with no space: 850 gives 850ms and 2 gives 2s.
        // TimingOffset prefixes a plus sign, so 120 gives +120; TimingChunkIndex gives C3 for 3,
        // and TimingPassVersionAttempt gives v2.1 for 2 and 1.
        AddAdditional(WindowsUiStringKey.TimingDurationMilliseconds, "{0}ms", "{0}ms", "{0}ms", "{0}ms");
        AddAdditional(WindowsUiStringKey.TimingDurationSeconds, "{0}s", "{0}s", "{0}s", "{0}s");
        AddAdditional(WindowsUiStringKey.TimingOffset, "+{0}", "+{0}", "+{0}", "+{0}");
        AddAdditional(WindowsUiStringKey.TimingChunkIndex, "C{0}", "C{0}", "C{0}", "C{0}");
        AddAdditional(WindowsUiStringKey.TimingPassVersionAttempt, "v{0}.{1}", "v{0}.{1}", "v{0}.{1}", "v{0}.{1}");
        AddAdditional(WindowsUiStringKey.TimingTimelineTotal, "Gesamt: {0}", "Total: {0}", "Totale: {0}", "Totaal: {0}");
        AddAdditional(WindowsUiStringKey.TimingAccessibleValue, "{0}: {1}", "{0}: {1}", "{0}: {1}", "{0}: {1}");
        // Three values: a label, a value and an outcome in parentheses; with Bereinigung, 850ms
        // and Erfolgreich it gives Bereinigung: 850ms (Erfolgreich).
        AddAdditional(WindowsUiStringKey.TimingAccessibleOutcome, "{0}: {1} ({2})", "{0}: {1} ({2})", "{0}: {1} ({2})", "{0}: {1} ({2})");
        AddAdditional(WindowsUiStringKey.TimingStatusWithMode, "{0} · {1}", "{0} · {1}", "{0} · {1}", "{0} · {1}");
        AddAdditional(
            WindowsUiStringKey.UpdateChannelStable,
            "Stabil",
            "Estable",
            "Stabile",
            "Stabiel");
        // Dutch writes Bèta with a grave accent here and in BetaBadge, while the other three write
        // Beta; the two keys carry identical strings.
        AddAdditional(
            WindowsUiStringKey.UpdateChannelBeta,
            "Beta",
            "Beta",
            "Beta",
            "Bèta");
        // Names Stable as the default channel and Beta as carrying early Windows builds.
        AddAdditional(
            WindowsUiStringKey.UpdateChannelHint,
            "Stabil ist die Standardeinstellung. Beta enthält frühe Windows-Builds.",
            "Estable es el canal predeterminado. Beta incluye compilaciones Windows anticipadas.",
            "Stabile è il canale predefinito. Beta include le build Windows anticipate.",
            "Stabiel is het standaardkanaal. Bèta bevat vroege Windows-builds.");
        AddAdditional(
            WindowsUiStringKey.LocalTranscription,
            "Lokale Transkription",
            "Transcripción local",
            "Trascrizione locale",
            "Lokale transcriptie");
        // The requirement, 64-bit Windows on x64 or ARM64, is literal text in all four slots.
        AddAdditional(
            WindowsUiStringKey.LocalTranscriptionUnsupported,
            "Lokale Transkription erfordert 64-Bit-Windows (x64 oder ARM64)",
            "La transcripción local requiere Windows de 64 bits (x64 o ARM64)",
            "La trascrizione locale richiede Windows a 64 bit (x64 o ARM64)",
            "Lokale transcriptie vereist 64-bits Windows (x64 of ARM64)");
        // Local model states in order: unsupported, idle (download on first use), preparing,
        // preparing with a percentage, ready, and failed with a reason. The progress form puts {0}
        // before a literal percent sign, so 42 gives Lokales Modell wird vorbereitet... 42%.
        AddAdditional(
            WindowsUiStringKey.LocalTranscriptionIdle,
            "Lokales Modell wird bei der ersten Verwendung heruntergeladen",
            "El modelo local se descargará en el primer uso",
            "Il modello locale verrà scaricato al primo utilizzo",
            "Het lokale model wordt bij eerste gebruik gedownload");
        AddAdditional(
            WindowsUiStringKey.LocalTranscriptionPreparing,
            "Lokales Modell wird vorbereitet...",
            "Preparando el modelo local...",
            "Preparazione del modello locale...",
            "Lokaal model voorbereiden...");
        AddAdditional(
            WindowsUiStringKey.LocalTranscriptionProgress,
            "Lokales Modell wird vorbereitet... {0}%",
            "Preparando el modelo local... {0}%",
            "Preparazione del modello locale... {0}%",
            "Lokaal model voorbereiden... {0}%");
        AddAdditional(
            WindowsUiStringKey.LocalTranscriptionReady,
            "Lokales Modell bereit",
            "Modelo local listo",
            "Modello locale pronto",
            "Lokaal model gereed");
        AddAdditional(
            WindowsUiStringKey.LocalTranscriptionFailed,
            "Lokales Modell nicht verfügbar: {0}",
            "Modelo local no disponible: {0}",
            "Modello locale non disponibile: {0}",
            "Lokaal model niet beschikbaar: {0}");
        // States the order: transcribe on this PC first, with the cloud used only when the local
        // model fails.
        AddAdditional(
            WindowsUiStringKey.LocalTranscriptionHint,
            "Zuerst auf diesem PC transkribieren. Die Cloud wird verwendet, wenn das lokale Modell fehlschlägt.",
            "Transcribe primero en este PC. Se usa la nube si el modelo local falla.",
            "Trascrivi prima su questo PC. Il cloud viene usato se il modello locale non riesce.",
            "Transcribeer eerst op deze pc. De cloud wordt gebruikt als het lokale model mislukt.");
        AddAdditional(
            WindowsUiStringKey.BetaBadge,
            "Beta",
            "Beta",
            "Beta",
            "Bèta");
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveUpdateChannel,
            "Update-Kanal konnte nicht gespeichert werden.",
            "No se pudo guardar el canal de actualización.",
            "Impossibile salvare il canale di aggiornamento.",
            "Updatekanaal kon niet worden opgeslagen.");
        // Spanish and Italian quote the setting's name as a capitalised title (Transcripción
        // local, Trascrizione locale), matching the LocalTranscription label.
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveLocalTranscription,
            "Lokale Transkription konnte nicht gespeichert werden.",
            "No se pudo guardar Transcripción local.",
            "Impossibile salvare Trascrizione locale.",
            "Lokale transcriptie kon niet worden opgeslagen.");
        AddAdditional(
            WindowsUiStringKey.AudioPrivacy,
            "Audio-Datenschutz",
            "Privacidad de audio",
            "Privacy audio",
            "Audio-privacy");
        // Says audio stays on the PC and structured personal data is anonymised before cloud
        // cleanup and actions, with a caveat that some sensitive text may go undetected. The On
        // and Off status texts repeat the two sides: audio local, or cloud transcription
        // available.
        AddAdditional(
            WindowsUiStringKey.AudioPrivacyHint,
            "Audio bleibt auf diesem PC. Strukturierte personenbezogene Daten werden vor Cloud-Bereinigung und Aktionen anonymisiert. Manche sensiblen Texte werden möglicherweise nicht erkannt.",
            "El audio permanece en este PC. Los datos personales estructurados se anonimizan antes de la limpieza en la nube y las acciones. Es posible que algunos textos sensibles no se detecten.",
            "L'audio resta su questo PC. I dati personali strutturati vengono anonimizzati prima della pulizia cloud e delle azioni. Alcuni testi sensibili potrebbero non essere rilevati.",
            "Audio blijft op deze pc. Gestructureerde persoonsgegevens worden geanonimiseerd voor cloudopschoning en acties. Sommige gevoelige tekst wordt mogelijk niet gedetecteerd.");
        AddAdditional(
            WindowsUiStringKey.AudioPrivacyOnStatus,
            "Ein — Audio bleibt auf diesem PC",
            "Activada: el audio permanece en este PC",
            "Attiva: l'audio resta su questo PC",
            "Aan — audio blijft op deze pc");
        AddAdditional(
            WindowsUiStringKey.AudioPrivacyOffStatus,
            "Aus — Cloud-Transkription bleibt verfügbar",
            "Desactivada: la transcripción en la nube sigue disponible",
            "Disattivata: la trascrizione cloud resta disponibile",
            "Uit — cloudtranscriptie blijft beschikbaar");
        AddAdditional(
            WindowsUiStringKey.CouldNotSaveAudioPrivacy,
            "Audio-Datenschutz konnte nicht gespeichert werden.",
            "No se pudo guardar Privacidad de audio.",
            "Impossibile salvare Privacy audio.",
            "Audio-privacy kon niet worden opgeslagen.");
        // Ties two features: speech output is unavailable while audio privacy is on. Spanish,
        // Italian and Dutch quote the setting as a capitalised name (Privacidad de audio, Privacy
        // audio, Audio-privacy), matching the AudioPrivacy label.
        AddAdditional(
            WindowsUiStringKey.AudioPrivacySpeechUnavailable,
            "Sprachausgabe ist nicht verfügbar, während Audio-Datenschutz aktiv ist.",
            "La voz no está disponible mientras Privacidad de audio está activada.",
            "La sintesi vocale non è disponibile mentre Privacy audio è attiva.",
            "Spraak is niet beschikbaar terwijl Audio-privacy aan staat.");
    }
}
