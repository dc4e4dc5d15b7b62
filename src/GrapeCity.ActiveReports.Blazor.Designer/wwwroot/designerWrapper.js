// Joins the C# ReportDesigner to the Web Designer: each export is invoked by name from the C# files.
import { arWebDesigner } from './web-designer.js';

let api, selector, viewerSettings;

// The C# document handlers, and whether each one takes the designer's argument.
const handlers = { OnBeforeSave: true, OnAfterSave: true, OnBeforeOpen: false, OnAfterOpen: false, OnBeforeCreate: false, OnAfterCreate: false, OnInfoUpdate: true, OnDocumentChanged: true };

export async function initJsDesigner(elementId, settings, dotNetRef) {
    settings.server = { ...settings.server, onBeforeRequestAsync: async init => ({ ...init, ...await dotNetRef.invokeMethodAsync('OnBeforeRequest', init) }) };
    settings.documents = { ...settings.documents, handlers: {} };
    for (const [name, takesArgument] of Object.entries(handlers)) {
        settings.documents.handlers[name[0].toLowerCase() + name.slice(1)] = arg => takesArgument ? dotNetRef.invokeMethodAsync(name, arg) : dotNetRef.invokeMethodAsync(name);
    }
    if (settings.preview) {
        settings.preview.openViewer = settingsOfViewer => {
            viewerSettings = settingsOfViewer;
            return dotNetRef.invokeMethodAsync('OpenViewer');
        };
    }
    selector = '#' + elementId;
    api = await arWebDesigner.create(selector, settings);
}

export const getViewerSettings = () => new TextEncoder().encode(JSON.stringify(viewerSettings));
export const addLanguage = (lng, resources) => arWebDesigner.addLanguage(lng, JSON.parse(resources));
export const destroy = () => arWebDesigner.destroy(selector);

export const getAbout = () => api.app.about;
export const focus = () => api.app.focus();
export const panelsMenuOpen = id => api.app.panels.menu.open(id);
export const panelsMenuClose = () => api.app.panels.menu.close();
export const panelsMenuPin = () => api.app.panels.menu.pin();
export const panelsSidebarOpen = id => api.app.panels.sidebar.open(id);
export const panelsSidebarClose = () => api.app.panels.sidebar.close();

export const editorCanUndo = () => api.app.editor.canUndo();
export const editorCanRedo = () => api.app.editor.canRedo();
export const editorCanCut = () => api.app.editor.canCut();
export const editorCanCopy = () => api.app.editor.canCopy();
export const editorCanPaste = () => api.app.editor.canPaste();
export const editorCanDelete = () => api.app.editor.canDelete();
export const editorUndo = () => api.app.editor.undo();
export const editorRedo = () => api.app.editor.redo();
export const editorCut = () => api.app.editor.cut();
export const editorCopy = () => api.app.editor.copy();
export const editorPaste = () => api.app.editor.paste();
export const editorDelete = () => api.app.editor.delete();

export const hasUnsavedChanges = () => api.documents.hasUnsavedChanges();
export const isNew = () => api.documents.isNew();
export const info = () => api.documents.info();
export const create = options => api.documents.create(options);
export const open = () => api.documents.open();
export const openById = (id, type, name, content) => api.documents.openById(id, type, name, content);
export const save = () => api.documents.save();
export const saveAs = () => api.documents.saveAs();
export const saveById = (id, name) => api.documents.saveById(id, name);
export const saveByName = name => api.documents.saveByName(name);

export const send = (level, caption, content) => api.notifications.send(level, caption, content);
export const notificationsInfo = (caption, text) => api.notifications.info(caption, text);
export const error = (caption, text) => api.notifications.error(caption, text);
export const warning = (caption, text) => api.notifications.warning(caption, text);
export const dismissAll = () => api.notifications.dismissAll();
